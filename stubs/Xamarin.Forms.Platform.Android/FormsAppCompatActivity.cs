// Stand-in for Xamarin.Forms.Platform.Android: the activity that runs a Forms Application; its MainPage is what the screen shows.
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>
        /// Empty here; Xamarin.Forms sets up its Android platform services in this call.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        protected void LoadApplication(Application application)
        {
            UiThread.Invoke(() =>
            {
                Xamarin.Forms.Application.Current = application;
                application.SendStart();
            });
        }

        protected override void OnResume()
        {
            base.OnResume();
            Xamarin.Forms.Application.Current?.SendResume();
        }

        protected override void OnPause()
        {
            Xamarin.Forms.Application.Current?.SendSleep();
            base.OnPause();
        }
    }
}
