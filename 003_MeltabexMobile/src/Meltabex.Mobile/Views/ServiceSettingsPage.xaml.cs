/*
 * Builds the service settings page from its compiled XAML, then removes its data section on every
 * platform except UWP.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceSettingsPage : ContentPage
	{
		public ServiceSettingsPage ()
		{
			InitializeComponent ();

			// This must follow InitializeComponent, which creates tableView and dataSection.
			if (Device.RuntimePlatform != Device.UWP)
				tableView.Root.Remove(dataSection);
		}
	}
}
