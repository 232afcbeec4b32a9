/*
 * Code-behind for a content view whose XAML is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetInfoView : Xamarin.Forms.ContentView
    {
        public AssetInfoView()
        {
            // Builds the view from its XAML, so it must run before named elements are used.
            InitializeComponent();
        }
    }
}
