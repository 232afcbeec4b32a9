/*
 * Xamarin.Forms content view whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace Meltabex.Mobile.Controls
{
  public partial class AssetStateView : ContentView
  {
    public AssetStateView()
    {
      // Builds the XAML-declared child controls; they exist only after this call.
      InitializeComponent();
    }
  }
}
