/*
 * Code-behind for an Rg.Plugins.Popup overlay page whose constructor only loads its XAML-compiled
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace Meltabex.Mobile.Views

{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetFoundPopupPage : PopupPage
    {
        public AssetFoundPopupPage()
        {
            InitializeComponent();
        }
    }
}
