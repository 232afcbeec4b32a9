/*
 * Contract for a barcode scanner that is set up with Init, started and stopped asynchronously, and
 * reports scanned text through an event.
 */
using System;
using System.Threading.Tasks;
using Meltabex.Mobile.Converters;

namespace Meltabex.Mobile
{
    public interface IBarcodeService
    {
        event EventHandler<TextScannedEventArgs> BarcodeTagScanned;

        void Init();

        Task StartScan();
        Task StopScan();
    }
}
