/*
 * Code-behind whose only work is loading the page's XAML layout.
 */
using Xamarin.Forms;

namespace Meltabex.Mobile.Views
{
    public partial class AttachmentsPage : ContentPage
    {
        public AttachmentsPage()
        {
            InitializeComponent();
        }
    }
}
