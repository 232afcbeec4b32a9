/*
 * A compiled-XAML Xamarin.Forms navigation page that reports its stack-clearing preference to
 * Prism.
 */
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrismNavigationPage : NavigationPage, INavigationPageOptions
    {
        public PrismNavigationPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// False tells Prism to keep the existing pages when navigating within this page.
        /// </summary>
        public bool ClearNavigationStackOnNavigation => false;
    }
}
