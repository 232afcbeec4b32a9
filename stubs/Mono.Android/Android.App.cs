// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK and the JVM bridge): Android.App.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class Application : Context
    {
        internal static Application Current;

        public Application() { Current = this; }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Current = this; }

        /// <summary>
        /// Returns the last Application constructed here, and null until one exists. The real
        /// property returns the running app's context.
        /// </summary>
        public static Context Context => Current;
        public virtual void OnCreate() { }
    }

    public class Activity : Context
    {
        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Intent Intent { get; set; }
        public Application Application => Application.Current;

        /// <summary>
        /// These lifecycle bodies are empty. Android's own OnCreate sets the activity up and fails
        /// the activity if an override skips calling it.
        /// </summary>
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnNewIntent(Intent intent) { }
    }

    // What Android calls the lifecycle methods through (a host plays the system with it).
    public class Instrumentation : Java.Lang.Object
    {
        public virtual void CallApplicationOnCreate(Application app) => app.OnCreate();
        public virtual void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.OnCreate(icicle);
        public virtual void CallActivityOnResume(Activity activity) => activity.OnResume();
        public virtual void CallActivityOnPause(Activity activity) => activity.OnPause();
        public virtual void CallActivityOnNewIntent(Activity activity, Intent intent) => activity.OnNewIntent(intent);
    }

    public sealed class TaskStackBuilder : Java.Lang.Object
    {
        TaskStackBuilder(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }
}
