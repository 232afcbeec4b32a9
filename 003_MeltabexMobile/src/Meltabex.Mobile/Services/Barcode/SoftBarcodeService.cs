/*
 * Camera scanning. StartScan pushes a ZXing page as a modal. When that page reports a code, the
 * service closes it and passes the text on as BarcodeTagScanned.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Meltabex.Mobile.Converters;
using Xamarin.Forms;

namespace Meltabex.Mobile.Services.Barcode
{
    // The camera scanner: shows the ZXing scanner page until it reads a code.
    public class SoftBarcodeService : IBarcodeService
    {
        /// <summary>
        /// The scanner page currently shown. Both StartScan and StopScan touch it only on the main
        /// thread, so they never race each other.
        /// </summary>
        private ZXingBarcodePage page;

        public event EventHandler<TextScannedEventArgs> BarcodeTagScanned;

        public void Init()
        {
        }

        public Task StartScan()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                page = new ZXingBarcodePage();
                page.BarcodeScanned += OnBarcodeScanned;
                await Application.Current.MainPage.Navigation.PushModalAsync(page);
            });

            // Returns before the page is pushed; the task does not wait for the page or for a
            // scan.
            return Task.CompletedTask;
        }

        public Task StopScan()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var navigation = Application.Current.MainPage.Navigation;
                // Pops only when the scanner page is at the top of the modal stack, so another
                // modal pushed above it is not closed by mistake.
                if (page != null && navigation.ModalStack.LastOrDefault() == page)
                {
                    await navigation.PopModalAsync();
                }

                page = null;
            });

            return Task.CompletedTask;
        }

        private void OnBarcodeScanned(object sender, TextScannedEventArgs e)
        {
            // StopScan only queues the pop, so subscribers are notified before the page has
            // actually closed.
            StopScan();
            BarcodeTagScanned?.Invoke(this, e);
        }
    }
}
