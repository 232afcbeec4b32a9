/*
 * Code-behind for the tabbed assets page. It reports the selected tab's index to the view model
 * and opens the About page through the view model's navigation service.
 */
using System;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.ViewModels;
using Xamarin.Forms;

namespace Meltabex.Mobile.Views
{
    public partial class AssetsPage : TabbedPage
    {
        public AssetsPage()
        {
            InitializeComponent();
        }

        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            if (BindingContext is AssetsViewModel viewModel)
            {
                // The index of the current child in Children, or -1 if it is not found.
                viewModel.SelectedTabIndex = Children.IndexOf(CurrentPage);
            }
        }

        private async void OnAboutClicked(object sender, EventArgs e)
        {
            // Casts directly, so this handler assumes the binding context is an AssetsViewModel.
            await ((AssetsViewModel)BindingContext).NavigationService.SafeNavigateAsync("AboutPage");
        }
    }
}
