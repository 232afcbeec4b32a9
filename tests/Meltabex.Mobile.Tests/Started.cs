using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Nfc;
using Android.Runtime;
using Meltabex.Mobile.Android;
using Meltabex.Mobile.Android.Services;
using Meltabex.Mobile.Views;
using Xamarin.Forms.Internals;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    // The app started as the user starts it: the Android system (the host's part) creates the head's MainApplication
    // and MainActivity once; each test then comes back to the login page as a user does, against a freshly seeded back end.
    static class Started
    {
        /// <summary>
        /// One Instrumentation drives the activity for the whole test run.
        /// </summary>
        static readonly Instrumentation system = new Instrumentation();
        static MainActivity activity;

        public static void App()
        {
            // The application and activity are created only once per process; later tests reuse
            // them.
            if (activity == null)
            {
                // Built with no Java handle (IntPtr.Zero, DoNotTransfer).
                var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                activity = new MainActivity { Intent = new Intent("android.intent.action.MAIN") };
                // The lifecycle calls run on the UI thread in the order the system makes them:
                // application, activity create, then resume.
                UiThread.Invoke(() =>
                {
                    system.CallApplicationOnCreate(application);
                    system.CallActivityOnCreate(activity, null);
                    system.CallActivityOnResume(activity);
                });
            }

            UiThread.WaitIdle();
            // At most 20 steps back to login: answer an open prompt with its last choice (an empty
            // string if it has none), log out from the home root, else go back.
            for (var i = 0; i < 20 && !AtLogin(); i++)
            {
                if (Prompts.Open.Count > 0) Screen.Answer(Prompts.Open.Last().Choices.LastOrDefault() ?? string.Empty);
                else if (Screen.Overlay.Count == 0 && Xamarin.Forms.Application.Current.MainPage is Xamarin.Forms.NavigationPage home
                    && home.Navigation.NavigationStack.Count == 1 && home.Navigation.ModalStack.Count == 0) Screen.Tap("Logout");
                else Screen.Back();
            }

            // Fails with the rendered screen if the loop did not reach login.
            Assert.True(AtLogin(), Screen.Render());
            // The scan provider persists between runs, so each test starts from NFC.
            Settings.IdScanProvider = Settings.NfcScanProvider;
            // Every test runs against a freshly seeded back end.
            Backend.Start();
        }

        static bool AtLogin() => Prompts.Open.Count == 0 && Screen.Overlay.Count == 0
            && Xamarin.Forms.Application.Current.MainPage is LoginPage login && login.Navigation.ModalStack.Count == 0;

        public static void LogIn(string user, string password)
        {
            App();
            Screen.Type("Username", user);
            Screen.Type("Password", password + "\n");
        }

        // The NFC radio reads a tag: the system hands the activity the intent.
        public static void Nfc(string hex)
        {
            // Convert.FromHexString throws on an odd length or a non-hex character.
            var id = Convert.FromHexString(hex);
            var intent = new Intent(NfcAdapter.ActionTagDiscovered).PutExtra(NfcAdapter.ExtraTag, new Tag(id));
            UiThread.Invoke(() => system.CallActivityOnNewIntent(activity, intent));
            UiThread.WaitIdle();
        }

        // The handheld's scanner reads a barcode: its service broadcasts it.
        public static void Scan(string barcode)
        {
            UiThread.Invoke(() => activity.SendBroadcast(new Intent(ChainwayBarcodeService.ScanAction).PutExtra(ChainwayBarcodeService.ScanData, barcode)));
            UiThread.WaitIdle();
        }

        // The user searches a barcode (one hit: the state popup) and queues it with Q.
        public static void Queue(string barcode, int count)
        {
            Screen.Type("SearchEntry", barcode + "\n");
            Showing("== AssetStatePopup");
            Screen.Tap("Q");
            Showing($"Queue: {count} item(s)");
        }

        /// <summary>
        /// The cast throws if the current page's binding context is another type.
        /// </summary>
        public static T PageViewModel<T>() => (T)Screen.CurrentPage.BindingContext;

        // What of a view model and its bound lists changes from now on on another thread than the main thread.
        public static List<string> OffMainThread(INotifyPropertyChanged viewModel, params object[] lists)
        {
            var changes = new List<string>();
            // The lock is needed because pool threads may report changes at the same time.
            viewModel.PropertyChanged += (s, e) => { if (!UiThread.IsCurrent) lock (changes) changes.Add(e.PropertyName); };
            foreach (INotifyCollectionChanged list in lists)
                list.CollectionChanged += (s, e) => { if (!UiThread.IsCurrent) lock (changes) changes.Add(e.Action + " in a list"); };
            return changes;
        }

        // The screen once it shows the text (some view models load on a pool thread the main thread does not wait for).
        public static string Showing(string text)
        {
            var screen = Screen.Render();
            // Up to 100 rounds of 100 ms (about 10 s), letting the UI thread go idle each round.
            for (var i = 0; i < 100 && !screen.Contains(text); i++)
            {
                Thread.Sleep(100);
                UiThread.WaitIdle();
                screen = Screen.Render();
            }

            Assert.Contains(text, screen);
            return screen;
        }
    }
}
