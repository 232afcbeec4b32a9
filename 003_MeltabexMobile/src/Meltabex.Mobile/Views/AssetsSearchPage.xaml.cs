/*
 * Code-behind reacting to list and picker events: selections are cleared at once, a tapped label
 * starts the search list's refresh, changing search type refocuses the entry, and the queue button
 * shows only when the queue has items.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Meltabex.Mobile.Dtos.Api;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Views
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetsSearchPage
    {
        public AssetsSearchPage()
        {
            InitializeComponent();
        }

        void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this handler again with a null item, which
            // returns here.
            if (e.SelectedItem == null)
            {
                return;
            }

            ((ListView)sender).SelectedItem = null;
        }

        void OnRefreshSearchLabelTapped(object sender, EventArgs e)
        {
            // Does not start a second refresh while one is already running.
            if (searchItemsList.IsRefreshing)
            {
                return;
            }

            searchItemsList.BeginRefresh();
        }

        void SearchType_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            SearchEntry.Focus();
        }

        void QueueItemsList_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(queueItemsList.ItemsSource))
            {
                var source = (ObservableCollection<AssetQueueDto>)queueItemsList.ItemsSource;
                // Hidden for a null or empty collection; a single item is enough to show it.
                ViewQueueButton.IsVisible = source != null && source.Count > 0;
            }
        }
    }
}
