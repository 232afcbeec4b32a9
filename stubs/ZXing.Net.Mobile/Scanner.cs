// Stand-in for ZXing.Net.Mobile(.Forms): the scanner page stands for the camera; the text the user shows it comes back as a ZXing.Result.
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool? TryHarder { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingDefaultOverlay : Grid
    {
        public bool ShowFlashButton { get; set; }
        public string TopText { get; set; }
        public string BottomText { get; set; }
    }

    public class ZXingScannerPage : ContentPage
    {
        public ZXingScannerPage(ZXing.Mobile.MobileBarcodeScanningOptions options = null, View customOverlay = null)
        {
            Options = options;
            var overlay = customOverlay as ZXingDefaultOverlay;
            Content = new StackLayout { Children = { new Label { Text = overlay?.TopText ?? "Camera" }, new Label { Text = overlay?.BottomText } } };
        }

        public ZXing.Mobile.MobileBarcodeScanningOptions Options { get; }
        public bool IsScanning { get; set; }

        public event ScanResultDelegate OnScanResult;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            IsScanning = true;
        }

        protected override void OnDisappearing()
        {
            IsScanning = false;
            base.OnDisappearing();
        }

        // The scanner page on the screen, if one is shown.
        public static ZXingScannerPage Current => Screen.CurrentPage as ZXingScannerPage;

        // The user holds a code with this text up to the camera: a scanning page on the screen reports it. False when none scans.
        public static bool ShowText(string text)
        {
            var page = Current;
            if (page == null || !page.IsScanning) return false;
            UiThread.Invoke(() => page.OnScanResult?.Invoke(new Result(text, null, null, BarcodeFormat.QR_CODE)));
            return true;
        }
    }
}
