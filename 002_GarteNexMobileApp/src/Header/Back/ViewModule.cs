using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App.Header.Back
{
    /// <summary>
    /// Declares no members, so nothing in this namespace builds a view.
    /// </summary>
    public static class ViewModule
    {
    }


}
