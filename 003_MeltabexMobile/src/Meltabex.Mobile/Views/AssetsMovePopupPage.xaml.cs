/*
 * A popup page whose content is defined in its paired XAML markup.
 */
namespace Meltabex.Mobile.Views {
    using Rg.Plugins.Popup.Pages;
    using Xamarin.Forms.Xaml;

    public partial class AssetsMovePopupPage : PopupPage {

        public AssetsMovePopupPage() {
            // Loads the XAML layout; skipping it leaves the popup blank.
            this.InitializeComponent();
        }
    }
}
