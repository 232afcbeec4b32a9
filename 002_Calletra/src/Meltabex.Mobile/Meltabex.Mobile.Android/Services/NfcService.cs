using System;
using Android.Content;
using Android.Nfc;
using Meltabex.Mobile.Converters;
using Xamarin.Forms;

namespace Meltabex.Mobile.Android.Services
{
    /// <summary>
    /// Tags read by the NFC radio: the activity hands on the intents, the tag id goes to the app as hex text.
    /// </summary>
    public class NfcService : INfcService
    {
        public event EventHandler<TextScannedEventArgs> NfcTagScanned;

        public bool OnNewIntent(Intent intent)
        {
            if (intent?.Action != NfcAdapter.ActionTagDiscovered
                && intent?.Action != NfcAdapter.ActionNdefDiscovered
                && intent?.Action != NfcAdapter.ActionTechDiscovered)
            {
                return false;
            }

            if (Settings.IdScanProvider != Settings.NfcScanProvider)
            {
                return true;
            }

            var id = (intent.GetParcelableExtra(NfcAdapter.ExtraTag) as Tag)?.GetId() ?? intent.GetByteArrayExtra(NfcAdapter.ExtraId);
            var text = id == null ? string.Empty : BitConverter.ToString(id).Replace("-", string.Empty);
            Device.BeginInvokeOnMainThread(() => NfcTagScanned?.Invoke(this, new TextScannedEventArgs(text)));
            return true;
        }
    }
}
