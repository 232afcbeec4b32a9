/*
 * Popup for changing a location that allows dismissal by tapping the background only once both a
 * location and a sub-location are chosen. Every property change on either picker recomputes that
 * flag from the view model.
 */
using System;
using System.ComponentModel;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Meltabex.Mobile.Models;
using Meltabex.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Views
{
	public partial class ChangeLocationPopupPage : Rg.Plugins.Popup.Pages.PopupPage
	{
		public ChangeLocationPopupPage ()
		{
			InitializeComponent ();

			// Subscribed after InitializeComponent, which creates the pickers.
			subLocationPicker.PropertyChanged += SubLocationPicker_PropertyChanged;
			locationPicker.PropertyChanged += LocationPicker_PropertyChanged;
		}
		private void LocationPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var vm = this.BindingContext as ChangeLocationPopupViewModel;
			// Stays false while either value is null or empty, which keeps the popup open.
			CloseWhenBackgroundIsClicked = vm.Location != null && vm.Location.Value != Guid.Empty && vm.SubLocation != null && vm.SubLocation.Value != Guid.Empty;
		}
		private void SubLocationPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var vm = this.BindingContext as ChangeLocationPopupViewModel;
			CloseWhenBackgroundIsClicked = vm.Location != null && vm.Location.Value != Guid.Empty && vm.SubLocation != null && vm.SubLocation.Value != Guid.Empty;
		}
	}
}
