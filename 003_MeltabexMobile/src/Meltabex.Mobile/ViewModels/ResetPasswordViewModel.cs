/*
 * Collects a new password and its confirmation for an account whose username and reset token
 * arrive as navigation parameters, then asks the auth service to reset it. The reset command sets
 * IsBusy, runs Validate, calls ResetPasswordAsync and reports each outcome in an alert. On success
 * it navigates back with a passwordReset flag. Both commands' can-execute checks read IsBusy.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class ResetPasswordViewModel : PrismBaseViewModel
    {
        private Command resetCommand;
        private Command cancelCommand;
        /// <summary>
        /// token and username are filled only by OnNavigatedTo and passed unchanged to
        /// ResetPasswordAsync.
        /// </summary>
        private string token;
        private string username;
        private string password;
        private string confirmPassword;

        private readonly JwtAuthService authService;

        public ResetPasswordViewModel(INavigationService navigationService, JwtAuthService authService, ILogService log) : base(navigationService, log)
        {
            this.authService = authService;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            username = parameters.GetValue<string>("username");
            token = parameters.GetValue<string>("token");
        }

        public string Password
        {
            get => password;
            set => SetProperty(ref password, value);
        }

        public string ConfirmPassword
        {
            get => confirmPassword;
            set => SetProperty(ref confirmPassword, value);
        }

        /// <summary>
        /// Built once on first access; its can-execute delegate returns false while IsBusy is true.
        /// </summary>
        public Command ResetCommand => 
            resetCommand ?? (resetCommand = new Command(
                async () => await ExecuteResetCommandAsync(),
                () => !IsBusy));

        private async Task ExecuteResetCommandAsync()
        {
            IsBusy = true;
            try
            {
                // Validate rebuilds Errors from scratch, so IsValid reflects only the current
                // field values; an invalid form shows Error and returns before any service call.
                Validate();
                if (!IsValid)
                {
                    await Dialog.AlertAsync(Error, "Validation", "OK").ConfigureAwait(false);
                    return;
                }

                var result = await authService.ResetPasswordAsync(username, token, Password);
                // A false result leaves the user on this page with a failure alert.
                if (!result)
                {
                    await Dialog.AlertAsync("Reset password failed.", "Authentication", "ok").ConfigureAwait(false);
                    return;
                }

                await Dialog.AlertAsync("You may log in now with your new password.", "Password reset", "ok").ConfigureAwait(false);

                // Passes passwordReset = true to the page navigated back to.
                await NavigationService.SafeNavigateBackAsync(new NavigationParameters { { "passwordReset", true } }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Exceptions from validation, the service, the dialogs or navigation are logged
                // and replaced by the generic error message; finally still clears IsBusy.
                IsBusy = false;
                Log.Error(null, ex);
                ShowErrorMessage();
            }
            finally
            {
                IsBusy = false;
            }
        }

        public Command CancelCommand => 
            cancelCommand ?? (cancelCommand = new Command(
                async () => await ExecuteCancelCommand(),
                () => !IsBusy));

        private Task ExecuteCancelCommand()
        {
            return NavigationService.SafeNavigateBackAsync();
        }

        public override void Validate()
        {
            Errors.Clear();

            // True only when both fields are empty. Password "" with ConfirmPassword "x" is false
            // here but true in the inequality check below.
            ValidateProperty(() => string.IsNullOrEmpty(Password) && string.IsNullOrEmpty(ConfirmPassword), "Empty password not acceptable.");

            ValidateProperty(() => Password != ConfirmPassword, "Password and its confirmation do not match.");

            base.Validate();
        }
    }
}
