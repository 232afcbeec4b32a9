/*
 * Builds the XAML page and lets a tapped label start the item list's refresh.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QueuePage
    {
        public QueuePage()
        {
            InitializeComponent();
        }

        void OnRefreshLabelTapped(object sender, EventArgs e)
        {
            // Returning early keeps a tap from starting a second refresh while one is already
            // running.
            if (itemsList.IsRefreshing)
                return;

            itemsList.BeginRefresh();
        }
    }
}
