/*
 * Popup page whose constructor only loads its XAML-defined layout.
 */
namespace Meltabex.Mobile.Views {
    using Rg.Plugins.Popup.Pages;

    public partial class AssetsRecheckPopupPage : PopupPage {

        public AssetsRecheckPopupPage() {
            this.InitializeComponent();
        }
    }
}
