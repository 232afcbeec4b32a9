using System;
using Meltabex.Mobile.Converters;

namespace Meltabex.Mobile
{
	/// <summary>
	/// Contract exposing an event raised with the text read from NFC tags.
	/// </summary>
	public interface INfcService
    {
        event EventHandler<TextScannedEventArgs> NfcTagScanned;
    }
}
