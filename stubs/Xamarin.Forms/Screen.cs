// Stand-in for the device's screen under Xamarin.Forms: the current page, the popups above it and the dialogs, as text; and the user's taps, typing, picks and back.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Forms.Internals
{
    // A page shown above the pages (a popup) whose background the user can tap.
    public interface IOverlayPage
    {
        void SendBackgroundClick();
    }

    public static partial class Screen
    {
        // The pages shown above the current page, bottom first (the popup stack pushes its pages here).
        public static IList<Page> Overlay { get; } = new List<Page>();

        // Set by a navigation layer: what the hardware back does when the top popup or page did not handle it.
        public static Func<Task> BackHandler { get; set; }
    }
}
