/*
 * Reads and writes persisted app preferences through the Plugin.Settings store: which ID scan
 * provider to use, and an optional server URL. The getters fall back to defaults when nothing is
 * stored, and ApiEndpoints reads ServiceUrl to choose its base address.
 */
using Plugin.Settings.Abstractions;
using Plugin.Settings;

namespace Meltabex.Mobile
{
    public static class Settings
    {
        public static readonly string NfcScanProvider = "nfc_scanner";
        public static readonly string BarcodeScanProvider = "barcode_scanner";

        private static readonly string ScanProviderDefault = NfcScanProvider;

        #region Setting Constants

        private const string ScanProviderKey = "scan_provider";
        private const string ServiceUrlKey = "service_url";

        #endregion


        private static ISettings AppSettings => CrossSettings.Current;

        public static string IdScanProvider
        {
            get => AppSettings.GetValueOrDefault(ScanProviderKey, ScanProviderDefault);
            set
            {
                // Any value other than the two provider names, null included, is not stored; the
                // NFC default is written instead. This setter therefore only ever stores one of
                // the two names.
                if (value != NfcScanProvider && value != BarcodeScanProvider)
                {
                    AppSettings.AddOrUpdateValue(ScanProviderKey, ScanProviderDefault);
                    return;
                }
                
                AppSettings.AddOrUpdateValue(ScanProviderKey, value);
            }
        }

        /// <summary>
        /// The server's URL set in the service settings; null for the default.
        /// </summary>
        public static string ServiceUrl
        {
            get => AppSettings.GetValueOrDefault(ServiceUrlKey, null);
            set
            {
                if (value == null)
                {
                    // Null removes the key instead of storing it. The getter then returns its null
                    // default, and ApiEndpoints falls back to its built-in address.
                    AppSettings.Remove(ServiceUrlKey);
                    return;
                }

                AppSettings.AddOrUpdateValue(ServiceUrlKey, value);
            }
        }
    }
}
