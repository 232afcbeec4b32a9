/*
 * Settings screen for the service address and for diagnostics. The constructor shows the scheme
 * and authority of the current API base URI, together with the app version. The set command
 * validates the typed URL, stores it in Settings.ServiceUrl and closes the screen; the reset
 * command clears the stored value and shows the base URI again. The export command copies the
 * app's log file into the downloads folder. Failures in the commands are logged or shown as error
 * messages rather than thrown.
 */
using Prism.Navigation;
using Meltabex.Mobile.Extensions;
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Meltabex.Mobile.Utilities;
using Xamarin.Forms;
using ApplicationException = Meltabex.Mobile.Utilities.ApplicationException;

namespace Meltabex.Mobile.ViewModels
{
    public class ServiceSettingsViewModel : PrismBaseViewModel
    {
        private string syncUrl;
        private Command resetSyncUrlCommand;
        private Command setSyncUrlCommand;
        private Command closeCommand;
        private Command exportLogCommand;
        private Command importDbCommand;

        public ServiceSettingsViewModel(INavigationService navigationService, ILogService log) : base(navigationService, log)
        {
            var deviceInfo =
                DependencyService.Get<IPlatformInfo>();

            Uri uri = ApiEndpoints.BaseUri;
            SyncUrl = Device.RuntimePlatform == Device.UWP
                ? $"{uri?.Scheme}://{uri?.Authority}"
                : $"{uri?.Scheme}{Uri.SchemeDelimiter}{uri?.Authority}";

            AppVersion = deviceInfo.AppVersion;
        }

        public string AppVersion { get; private set; }

        public string LastSyncDate { get; private set; }

        public string SyncUrl
        {
            get => syncUrl;
            set => SetProperty(ref syncUrl, value);
        }

        public bool SyncInitialized => false;

        public bool SyncNotInitialized => !SyncInitialized;

        public Command SetSyncUrlCommand =>
            setSyncUrlCommand ?? (setSyncUrlCommand =
                new Command(async () => await ExecuteSetSyncUrlCommand().ConfigureAwait(false)));

        private async Task ExecuteSetSyncUrlCommand()
        {
            try
            {
                // Requires http, https or ftp in any letter case, followed by "://", a first host
                // character that is not whitespace, "/", "$", ".", "?" or "#", and at least one
                // more character with no whitespace anywhere.
                var regex = new Regex(@"^(?i)(https?|ftp)://[^\s/$.?#].[^\s]*$");

                if (!regex.IsMatch(SyncUrl))
                {
                    // Returns without storing the value, so the screen stays open for correction.
                    await Dialog.AlertAsync("Invalid URL. Please verify and try again.").ConfigureAwait(false);
                    return;
                }

                // Parsing the URL as absolute throws for input the regex accepted but Uri rejects;
                // the general catch then logs the error and shows a message before anything is
                // saved.
                new Uri(SyncUrl, UriKind.Absolute);
                Settings.ServiceUrl = SyncUrl;

                await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
            }
            catch (WebException webException)
            {
                if ((webException.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
                {
                    Dialog.Alert("Login or password incorrect.", "Authentication", "ok");
                }
                else
                    ShowErrorMessage("Network or server connection problems.");
            }
            catch (ApplicationException exception)
            {
                ShowErrorMessage(exception.Message);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                ShowErrorMessage();
            }
        }

        public Command ResetSyncUrlCommand =>
            resetSyncUrlCommand ?? (resetSyncUrlCommand =
                new Command(async () => await ExecuteResetSyncUrlCommand().ConfigureAwait(false)));

        private async Task ExecuteResetSyncUrlCommand()
        {
            try
            {
                // Clears the stored override first; the text shown afterwards is built from
                // ApiEndpoints.BaseUri as it reads after clearing.
                Settings.ServiceUrl = null;
                SyncUrl = $"{ApiEndpoints.BaseUri.Scheme}{Uri.SchemeDelimiter}{ApiEndpoints.BaseUri.Authority}";
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                ShowErrorMessage();
            }
        }

        private async Task ExecuteCancelSyncUrlCommand()
        {
            try
            {
                await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                ShowErrorMessage();
            }
        }

        public Command CloseCommand =>
            closeCommand ?? (closeCommand =
                new Command(async () => await ExecuteCloseCommand().ConfigureAwait(false)));

        private async Task ExecuteCloseCommand()
        {
            try
            {
                await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                ShowErrorMessage();
            }
        }

        public Command ExportLogCommand =>
            exportLogCommand ?? (exportLogCommand =
                new Command(async () => await ExecuteExportLogCommand().ConfigureAwait(false)));

        private async Task ExecuteExportLogCommand()
        {
            try
            {
                var fileService = new FileService();
                var path = Path.Combine(fileService.GetDownloadsFolderPath(), "log.txt");
                // Reads log.txt through FileService and writes its contents to log.txt in the
                // downloads folder, overwriting any file already there. If no log exists, an empty
                // file is written.
                File.WriteAllText(path, await fileService.ExistsAsync("log.txt").ConfigureAwait(false) ? await fileService.ReadTextAsync("log.txt").ConfigureAwait(false) : string.Empty);
                ShowSuccessToast($"Error log exported to {path}");
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                ShowErrorMessage();
            }
        }

        public Command ImportDbCommand =>
            importDbCommand ?? (importDbCommand = new Command(() => { }));
    }
}
