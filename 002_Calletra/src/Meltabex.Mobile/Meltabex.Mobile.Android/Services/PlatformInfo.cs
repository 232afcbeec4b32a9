using Android.OS;

namespace Meltabex.Mobile.Android.Services
{
    public class PlatformInfo : IPlatformInfo
    {
        public string DeviceModel => Build.Manufacturer + " " + Build.Model;

        public string OSVersion => "Android " + Build.VERSION.Release;

        public string AppVersion => typeof(PlatformInfo).Assembly.GetName().Version.ToString(3);
    }
}
