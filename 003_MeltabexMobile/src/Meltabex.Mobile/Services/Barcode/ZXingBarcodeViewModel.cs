/*
 * Backs the barcode scanning page. When the scanner reports a result, the page is popped from the
 * Prism navigation stack on the main thread. The scanned value itself is not read here.
 */
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using Meltabex.Mobile.ViewModels;
using ZXingResult = ZXing.Result;

namespace Meltabex.Mobile.Services.Barcode
{
    public class ZXingBarcodeViewModel : PrismBaseViewModel
    {
        readonly INavigationService navigationService;
        readonly IDeviceService deviceService;

        /// <summary>
        /// Each read of this property builds a new Command. Navigation is marshalled to the main
        /// thread before GoBackAsync runs.
        /// </summary>
        public Command<ZXingResult> ScanResultCommand => new Command<ZXingResult>(result =>
        {
            deviceService.BeginInvokeOnMainThread(() => navigationService.GoBackAsync());
        });

        public ZXingBarcodeViewModel(
            INavigationService navigationService,
            IDeviceService deviceService,
            ILogService log
            ) : base(navigationService, log)
        {
            this.navigationService = navigationService;
            this.deviceService = deviceService;
        }


    }
}
