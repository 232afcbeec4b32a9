/*
 * Drives the sign-in screen. Username and Password are bound from the view, and the login command
 * passes them to JwtAuthService.LoginAsync, then acts on the result. On success it fills the
 * shared Session with a division, a top-level location and a sub-location, registers the account
 * with intercomService, and resets navigation to the assets page. A forced password change sends
 * the username and reset token to the reset page, and any other result shows an alert. Both
 * commands check IsBusy in their can-execute test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using Meltabex.Mobile.Common;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class LoginViewModel : PrismBaseViewModel
    {
        private Command loginCommand;
        private Command settingsCommand;

        private string password;
        private string username;

        private readonly IApiAuthService    apiAuthService;
        private readonly IApiAccountService apiAccountService;
        private readonly IApiDivisionService apiDivisionService;
        private readonly IApiLocationService apiLocationService;
        private readonly IIntercomService intercomService;
        /// <summary>
        /// The concrete JWT service does the credential check; the API interfaces above are used
        /// only for loading session data after a successful login.
        /// </summary>
        private readonly JwtAuthService authService;

        public LoginViewModel(
            INavigationService navigationService,
            JwtAuthService authService,
            IApiAuthService apiAuthService,
            IApiAccountService apiAccountService,
            IApiDivisionService apiDivisionService,
            IApiLocationService apiLocationService,
            ILogService log) : base(navigationService, log)
        {
            this.apiAuthService = apiAuthService;
            this.apiAccountService = apiAccountService;
            this.apiDivisionService = apiDivisionService;
            this.apiLocationService = apiLocationService;
            this.authService = authService;
            // This one is resolved from the Xamarin.Forms DependencyService instead of the
            // constructor, so it comes from whatever the platform project registered.
            this.intercomService = DependencyService.Get<IIntercomService>();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a present and true "passwordReset" value clears the password; a missing key or
            // false leaves the fields as they were.
            if (parameters.TryGetValue<bool>("passwordReset", out bool result) && result)
            {
                Password = string.Empty;
            }
        }

        public string Username
        {
            get => username;
            set => SetProperty(ref username, value);
        }

        public string Password
        {
            get => password;
            set => SetProperty(ref password, value);
        }

        /// <summary>
        /// The command is built on first read and cached; its can-execute check reads IsBusy at the
        /// moment it is evaluated.
        /// </summary>
        public Command LoginCommand => 
            loginCommand ?? (loginCommand = new Command(
                async () => await ExecuteLoginCommand().ConfigureAwait(false),
                () => !IsBusy));

        private async Task ExecuteLoginCommand()
        {
            IsBusy = true;

            try
            {
                var authResult = await authService.LoginAsync(Username, Password);
                if (authResult.Result == LoginResultType.Success)
                {
                    // The session is loaded before navigating, so the assets page starts with
                    // CurrentDivision and CurrentLocation already set; if loading throws, the
                    // catch runs and no navigation happens.
                    await LoadSessionAsync().ConfigureAwait(false);

                    // Navigate to Assets page.
                    await NavigationService.SafeNavigateAsync("/PrismNavigationPage/AssetsPage").ConfigureAwait(false);
                }
                else if (authResult.Result == LoginResultType.UserMustChangePassword)
                {
                    // User must change password, navigate to Password reset page.
                    var parms = new NavigationParameters();
                    // The reset page receives the typed username and the server-issued token
                    // together under these two keys.
                    parms.Add("username", Username);
                    parms.Add("token", authResult.ResetPasswordToken);
                    await NavigationService.SafeNavigateAsync("ResetPasswordPage", parms).ConfigureAwait(false);
                }
                else
                {
                    // Every result other than Success and UserMustChangePassword is reported as
                    // bad credentials.
                    await Dialog.AlertAsync("Login or password incorrect.", "Authentication", "ok").ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                Log.Error(null, ex);
                ShowErrorMessage();
            }
            finally
            {
                // Runs on the success, alert and exception paths alike, so the busy flag is
                // cleared however the attempt ends.
                IsBusy = false;
            }
        }

        public Command SettingsCommand => 
            settingsCommand ?? (settingsCommand = new Command(
                async () => await ExecuteSettingsCommand().ConfigureAwait(false),
                () => !IsBusy));

        /// <summary>
        /// Opens the service settings page; navigation exceptions are logged and shown as the
        /// generic error message, not rethrown.
        /// </summary>
        private async Task ExecuteSettingsCommand()
        {
            try
            {
                await NavigationService.SafeNavigateAsync("ServiceSettingsPage").ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                ShowErrorMessage();
            }
        }

        /// <summary>
        /// Each step depends on the one before. Example: divisions [D1, D2] give D1; locations of
        /// D1 [L1 (no parent), L2 (parent L1)] give L1; the query for L1's children then picks L2
        /// as the sub-location. Null Data at any step leaves that Session value null.
        /// </summary>
        private async Task LoadSessionAsync()
        {
            // Load session data.
            var divisionsResult = await apiDivisionService.GetAllAsync().ConfigureAwait(false);
            Session.CurrentDivision = divisionsResult.Data?.FirstOrDefault();

            // CurrentDivision may be null here, in which case a null id is passed to the location
            // query.
            var locationsResult = await apiLocationService.GetLocationsAsync(Session.CurrentDivision?.Id).ConfigureAwait(false);
            Session.CurrentLocation = locationsResult.Data?.FirstOrDefault(x => !x.ParentId.HasValue);

            if (Session.CurrentLocation != null)
            {
                // The query uses the location's own DivisionId, and the filter keeps only direct
                // children of the chosen top-level location.
                var subLocationsResult = await apiLocationService.GetLocationsAsync(Session.CurrentLocation.DivisionId, Session.CurrentLocation.Id).ConfigureAwait(false);
                Session.CurrentSubLocation = subLocationsResult.Data?.FirstOrDefault(x => x.ParentId == Session.CurrentLocation.Id);
            }

            // Register user in Intercom
            intercomService.RegisterUser(
                Session.CurrentAccount.Login, 
                Session.CurrentAccount.FirstName + " " + Session.CurrentAccount.LastName);
        }

    }
}
