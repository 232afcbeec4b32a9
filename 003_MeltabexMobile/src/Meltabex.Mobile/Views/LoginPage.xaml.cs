/*
 * Code-behind for the login page that shows the app version from a platform service and runs the
 * login button's command when password entry completes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Meltabex.Mobile.Views
{
	public partial class LoginPage : global::Xamarin.Forms.ContentPage
	{
		public LoginPage()
		{
			InitializeComponent ();

			IPlatformInfo platformInfo = DependencyService.Get<IPlatformInfo>();
			versionLabel.Text = "V. " + platformInfo.AppVersion;
		}

		private void OnPasswordEntryCompleted(object sender, EventArgs e)
		{
			// Passes the page itself as the command parameter.
			LoginButton.Command.Execute(this);
		}
	}
}
