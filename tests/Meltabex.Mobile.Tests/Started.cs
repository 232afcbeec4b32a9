using System;
using System.Threading;
using Meltabex.Mobile.Converters;
using Meltabex.Mobile.Services;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    // The app started as the head starts it (on the main thread, with a platform initializer), against the back end's replacement;
    // the head's platform services are minimal ones of the tests' own.
    static class Started
    {
        public sealed class Platform : IPlatformInitializer, IPlatformInfo, IIntercomService, INfcService, IBarcodeService
        {
            public string DeviceModel => "Test";
            public string OSVersion => "10";
            public string AppVersion => "1.0";
            public void RegisterUser(string userId, string name) { }
            public void UnregisterUser() { }
            public event EventHandler<TextScannedEventArgs> NfcTagScanned;
            public event EventHandler<TextScannedEventArgs> BarcodeTagScanned;
            public void Init() { }
            public System.Threading.Tasks.Task StartScan() => System.Threading.Tasks.Task.CompletedTask;
            public System.Threading.Tasks.Task StopScan() => System.Threading.Tasks.Task.CompletedTask;

            public void RegisterTypes(IContainerRegistry containerRegistry)
            {
                containerRegistry.RegisterInstance<INfcService>(this);
                containerRegistry.RegisterSingleton<IBarcodeService, Platform>("ChainwayBarcodeService");
            }
        }

        public static void App()
        {
            Backend.Start();
            DependencyService.Register<IPlatformInfo, Platform>();
            DependencyService.Register<IIntercomService, Platform>();
            UiThread.InvokeAsync(() => Application.Current = new Mobile.App(new Platform())).Wait();
            UiThread.WaitIdle();
        }

        public static void LogIn(string user, string password)
        {
            App();
            Screen.Type("Username", user);
            Screen.Type("Password", password + "\n");
        }

        // The screen once it shows the text (some view models load on a pool thread the main thread does not wait for).
        public static string Showing(string text)
        {
            var screen = Screen.Render();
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
