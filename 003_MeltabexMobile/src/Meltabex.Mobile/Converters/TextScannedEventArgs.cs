/*
 * Carries the text of one scan from the NFC or barcode services to event handlers.
 */
using System;

namespace Meltabex.Mobile.Converters
{
    public class TextScannedEventArgs : EventArgs
    {
        public TextScannedEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
