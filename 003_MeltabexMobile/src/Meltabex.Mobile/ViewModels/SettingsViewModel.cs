/*
 * Main settings screen. It shows the service URL, app version and an empty last-sync date, and
 * maps the chosen ID scan provider onto Settings. The close command only navigates back, and is
 * disabled while IsBusy is true.
 */
using Prism.Navigation;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class SettingsViewModel : PrismBaseViewModel
    {
        private Command exportDbCommand;
        private Command resetDbCommand;
        private Command exportLogCommand;
        private Command closeCommand;
        private int scanProvider;
        private readonly JwtAuthService authService;

        public string SyncUrl { get; private set; }

        public string AppVersion { get; private set; }

        public string LastSyncDate { get; private set; }

        public SettingsViewModel(INavigationService navigationService, JwtAuthService authService, ILogService log) : base(
            navigationService, log)
        {
            var deviceInfo =
                DependencyService.Get<IPlatformInfo>();

            Uri uri = ApiEndpoints.BaseUri;
            // Keeps only the scheme and authority of the API base URI; the path is not shown.
            SyncUrl = Device.RuntimePlatform == Device.UWP
                ? $"{uri?.Scheme}://{uri?.Authority}"
                : $"{uri?.Scheme}{Uri.SchemeDelimiter}{uri?.Authority}";

            LastSyncDate = string.Empty;

            AppVersion = deviceInfo.AppVersion;

            // The picker value 1 means NFC. Any other stored provider shows as 2, the barcode
            // choice.
            scanProvider = Settings.IdScanProvider == Settings.NfcScanProvider ? 1 : 2;

            this.authService = authService;
        }

        public int ScanProvider
        {
            get => scanProvider;
            // The callback runs only when the value actually changes. It then writes the choice
            // straight to Settings: 1 selects NFC, and any other number selects barcode.
            set => SetProperty(ref scanProvider, value, OnScanProviderChanged);
        }

        private void OnScanProviderChanged()
        {
            Settings.IdScanProvider = scanProvider == 1 ? Settings.NfcScanProvider : Settings.BarcodeScanProvider;
        }

        public Command CloseCommand => closeCommand ?? (closeCommand =
                                           new Command(async () => await ExecuteCloseCommand().ConfigureAwait(false),
                                               () => !IsBusy));

        protected async Task ExecuteCloseCommand()
        {
            await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
        }
    }
}
