// Stand-in for Microsoft.Maui.Controls.Application (.NET MAUI): the app object, whose main page the
// activity shows.
namespace Microsoft.Maui.Controls;

public class Application
{
    public Page? MainPage { get; set; }
}
