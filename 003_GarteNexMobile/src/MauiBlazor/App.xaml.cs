/*
 * Application root: initialises its XAML components, then shows the injected page.
 */
namespace GarteNex.Mobile.MauiBlazor;

public partial class App : Application
{
	public App(MainPage mainPage)
	{
		this.InitializeComponent();
		this.MainPage = mainPage;
	}
}
