// Stand-in for Xamarin.Essentials: MainThread over the app's one main thread.
using System;
using Xamarin.Forms.Internals;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => UiThread.IsCurrent;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread) action();
            else UiThread.Post(action);
        }
    }
}
