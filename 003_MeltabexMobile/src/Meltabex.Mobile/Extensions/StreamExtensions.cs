/*
 * Turns a stream's remaining bytes into a byte array or into Base64 text.
 */
using System;
using System.IO;

namespace Meltabex.Mobile.Extensions
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Copies from the current position to the end. The source is neither rewound nor disposed,
        /// and is left at its end afterwards.
        /// </summary>
        public static byte[] ToArray(this Stream stream)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);

                return memoryStream.ToArray();
            }
        }

        public static string ConvertToBase64String(this Stream stream)
        {
            return Convert.ToBase64String(stream.ToArray());
        }
    }
}
