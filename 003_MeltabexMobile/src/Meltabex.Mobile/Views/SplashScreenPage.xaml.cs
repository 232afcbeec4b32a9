/*
 * Code-behind for a compiled-XAML content page that is shown without a navigation bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SplashScreenPage : ContentPage
	{
		public SplashScreenPage()
		{
			InitializeComponent();
			// This takes effect only when the page is hosted inside a NavigationPage.
			NavigationPage.SetHasNavigationBar(this, false);
		}
    }
}
