/*
 * Code-behind for a compiled-XAML popup page whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace Meltabex.Mobile.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetInfoPopup : PopupPage
    {
		public AssetInfoPopup ()
		{
			InitializeComponent ();
		}
	}
}
