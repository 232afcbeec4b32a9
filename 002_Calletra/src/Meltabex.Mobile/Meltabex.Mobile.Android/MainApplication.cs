/*
 * Android application object. Its OnCreate runs before any activity starts, so the Intercom SDK is
 * initialised with the workspace keys before later client calls use it.
 */
using System;
using Android.App;
using Android.Runtime;
using Binding.Intercom.Android;

namespace Meltabex.Mobile.Android
{
    [Application(Label = "Meltabex")]
    public class MainApplication : Application
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Intercom.Initialize(this, IntercomSettings.ApiKey, IntercomSettings.AppId);
        }
    }
}
