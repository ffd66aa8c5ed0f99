// Stand-in for Microsoft.Maui.Controls.ContentPage (.NET MAUI): a page showing one view.
namespace Microsoft.Maui.Controls;

public class ContentPage : Page
{
    public View? Content { get; set; }
}
