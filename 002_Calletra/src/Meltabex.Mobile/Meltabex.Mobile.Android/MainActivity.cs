/*
 * Android entry activity. It starts Xamarin.Forms, registers platform services with
 * DependencyService, and loads the Prism app with the platform initializer. After that it forwards
 * each new intent to the NFC service.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Meltabex.Mobile.Android.Services;
using Meltabex.Mobile.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Meltabex.Mobile.Android
{
    [Activity(Name = "com.meltabex.mobile.MainActivity", Label = "Meltabex", Icon = "@drawable/IconicTileSmall", MainLauncher = true,
        LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Created with the activity and handed to AndroidInitializer, so the app resolves the same
        /// object that OnNewIntent feeds.
        /// </summary>
        private readonly NfcService nfcService = new NfcService();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Forms.Init(this, savedInstanceState);
            DependencyService.Register<IIntercomService, IntercomService>();
            DependencyService.Register<IPlatformInfo, PlatformInfo>();
            DependencyService.Register<IFileService, Services.FileService>();

            LoadApplication(new App(new AndroidInitializer(nfcService)));
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            nfcService.OnNewIntent(intent);
        }
    }
}
