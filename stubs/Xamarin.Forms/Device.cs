// Stand-in for Xamarin.Forms: Device, the platform the app runs on (Android) and its main thread.
using System;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Device
    {
        public const string iOS = "iOS";
        public const string Android = "Android";
        public const string UWP = "UWP";

        /// <summary>
        /// Fixed to Android here; Xamarin.Forms reports the platform actually running.
        /// </summary>
        public static string RuntimePlatform => Android;

        public static void BeginInvokeOnMainThread(Action action) => UiThread.Post(action);

        public static double GetNamedSize(NamedSize size, Type targetElementType)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }
    }

    public enum NamedSize { Default, Micro, Small, Medium, Large }
}
