/*
 * A full-screen camera scanner page that tries harder to decode, hides the flash button and
 * navigation bar, and shows fixed guidance text. Each decoded result is raised through
 * BarcodeScanned, and scanning then stops.
 */
using Meltabex.Mobile.Converters;
using System;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Meltabex.Mobile.Services.Barcode
{
    public class ZXingBarcodePage : ZXingScannerPage
    {
        public ZXingBarcodePage()
            : base(new MobileBarcodeScanningOptions
            {
                TryHarder = true
            }, new ZXingDefaultOverlay
            {
                ShowFlashButton = false,
                TopText = "Hold camera up to barcode",
                BottomText = "Camera will automatically scan barcode\r\n\r\nPress the 'Back' button to Cancel"
            })
        {
            Title = "Barcode scanning...";
            NavigationPage.SetHasNavigationBar(this, false);

            // Subscribers receive the text before IsScanning is cleared.
            OnScanResult += (result) =>
            {
                BarcodeScanned?.Invoke(this, new TextScannedEventArgs(result.Text));
                IsScanning = false;
            };
        }

        /// <summary>
        /// Carries the decoded text wrapped in TextScannedEventArgs.
        /// </summary>
        public event EventHandler<TextScannedEventArgs> BarcodeScanned;
    }
}
