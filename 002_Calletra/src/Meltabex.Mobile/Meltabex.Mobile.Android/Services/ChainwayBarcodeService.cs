/*
 * Turns broadcasts from a handheld's built-in scanner into BarcodeTagScanned events raised on the
 * UI thread. The constructor registers the receiver with the application context once. StartScan
 * and StopScan do nothing, because the scanner pushes its results without being asked.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Meltabex.Mobile.Converters;
using Xamarin.Forms;

namespace Meltabex.Mobile.Android.Services
{
    /// <summary>
    /// The handheld's hardware scanner: its keyboard service sends each scan as a broadcast intent.
    /// </summary>
    public class ChainwayBarcodeService : BroadcastReceiver, IBarcodeService
    {
        public const string ScanAction = "com.scanner.broadcast";
        public const string ScanData = "data";

        private bool registered;

        public ChainwayBarcodeService()
        {
            Init();
        }

        public event EventHandler<TextScannedEventArgs> BarcodeTagScanned;

        public void Init()
        {
            // Keeps repeated Init calls from registering the same receiver twice.
            if (registered)
            {
                return;
            }

            global::Android.App.Application.Context.RegisterReceiver(this, new IntentFilter(ScanAction));
            registered = true;
        }

        /// <summary>
        /// Completed at once, because scans are driven by the device's trigger, not by the app.
        /// </summary>
        public Task StartScan() => Task.CompletedTask;

        public Task StopScan() => Task.CompletedTask;

        public override void OnReceive(Context context, Intent intent)
        {
            // A scan is dropped whenever Settings selects a different ID scan provider, so it
            // can't compete with NFC.
            if (Settings.IdScanProvider != Settings.BarcodeScanProvider)
            {
                return;
            }

            // A missing extra becomes an empty string, so handlers never get null. For example, "
            // AB12\n" arrives as "AB12".
            var text = intent.GetStringExtra(ScanData)?.Trim() ?? string.Empty;
            // Posted through Xamarin.Forms so subscribers may update views directly.
            Device.BeginInvokeOnMainThread(() => BarcodeTagScanned?.Invoke(this, new TextScannedEventArgs(text)));
        }
    }
}
