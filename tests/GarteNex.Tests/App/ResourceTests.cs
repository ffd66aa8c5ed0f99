/*
 * Reads strings from the app's compiled resource class, through its generated property and by key
 * through its ResourceManager. A culture with no strings of its own must get the neutral text.
 */
using System.Globalization;
using GarteNex.Mobile.App.Client.Resources;
using Xunit;

namespace GarteNex.Tests.App.Resources;

public class ResourceTests
{
    [Fact]
    public void A_string_comes_out_of_the_embedded_resources()
    {
        Assert.Equal("Telephone number ", Resource.phoneNumberTitle);
        Assert.Equal("Continue", Resource.ResourceManager.GetString("continue", CultureInfo.InvariantCulture));
    }

    [Fact]
    public void A_culture_without_strings_of_its_own_falls_back_to_the_neutral_text()
    {
        Assert.Equal("Home ", Resource.ResourceManager.GetString("main", CultureInfo.GetCultureInfo("ka-GE")));
    }
}
