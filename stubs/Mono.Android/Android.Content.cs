// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK and the JVM bridge): Android.Content, Android.OS, Android.Nfc.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        static readonly List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference == IntPtr.Zero ? Jvm.NewHandle() : javaReference, transfer) { }

        /// <summary>
        /// Registration goes into one static list shared by every Context, and the result is always
        /// null, unlike Android, which returns the first sticky intent that matches the filter.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers) receivers.Add((receiver, filter, this));
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            // Removing a receiver that was never registered does nothing here, unlike Android,
            // which throws IllegalArgumentException.
            lock (receivers) receivers.RemoveAll(r => r.receiver == receiver);
        }

        // Delivers at once to every registered receiver whose filter has the intent's action.
        public virtual void SendBroadcast(Intent intent)
        {
            (BroadcastReceiver receiver, IntentFilter filter, Context context)[] targets;
            // Only the action is matched, and delivery runs on the caller's thread before
            // SendBroadcast returns, unlike Android, which also checks categories and data and
            // delivers asynchronously on the main thread.
            lock (receivers) targets = receivers.Where(r => r.filter.HasAction(intent.Action)).ToArray();
            foreach (var t in targets)
                t.receiver.OnReceive(t.context, intent);
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public BroadcastReceiver() { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly string action;
        public IntentFilter(string action) { this.action = action; }
        public bool HasAction(string action) => this.action == action;
    }

    public class Intent : Java.Lang.Object
    {
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        public Intent() { }
        public Intent(string action) { Action = action; }

        public virtual string Action { get; set; }
        public virtual Bundle Extras { get; private set; }

        public virtual Intent PutExtra(string name, string value) => Put(name, value);
        public virtual Intent PutExtra(string name, byte[] value) => Put(name, value);
        public virtual Intent PutExtra(string name, IParcelable value) => Put(name, value);
        public virtual string GetStringExtra(string name) => Extras?.GetString(name);
        public virtual byte[] GetByteArrayExtra(string name) => Extras?.Value(name) as byte[];
        public virtual Java.Lang.Object GetParcelableExtra(string name) => Extras?.Value(name) as Java.Lang.Object;

        Intent Put(string name, object value)
        {
            (Extras ??= new Bundle()).Values[name] = value;
            return this;
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Locale = 4, Keyboard = 16, KeyboardHidden = 32, Orientation = 128, ScreenLayout = 256,
        UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, Density = 4096
    }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
}

namespace Android.OS
{
    public interface IParcelable : IJavaObject { }

    public static class Build
    {
        /// <summary>
        /// These are fixed values, unlike Android, where they come from the device.
        /// </summary>
        public static readonly string Manufacturer = "Chainway";
        public static readonly string Model = "C72";

        public static class VERSION
        {
            public static readonly string Release = "9";
        }
    }

    public sealed class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public Bundle() { }
        Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public void PutString(string key, string value) => Values[key] = value;
        public string GetString(string key) => Value(key) as string;
        internal object Value(string key) => Values.TryGetValue(key, out object v) ? v : null;
    }
}

namespace Android.Nfc
{
    public sealed class NfcAdapter : Java.Lang.Object
    {
        public const string ActionNdefDiscovered = "android.nfc.action.NDEF_DISCOVERED";
        public const string ActionTagDiscovered = "android.nfc.action.TAG_DISCOVERED";
        public const string ActionTechDiscovered = "android.nfc.action.TECH_DISCOVERED";
        public const string ExtraId = "android.nfc.extra.ID";
        public const string ExtraTag = "android.nfc.extra.TAG";
        NfcAdapter() { }
    }

    // A tag the "radio" read: made from its id bytes.
    public sealed class Tag : Java.Lang.Object, IParcelable
    {
        readonly byte[] id;
        public Tag(byte[] id) { this.id = id; }
        public byte[] GetId() => id;
    }
}

// Namespaces that 001 imports; nothing in them is called.
namespace Android.Database { static class Namespace { } }
namespace Android.Views { static class Namespace { } }
namespace Android.Widget { static class Namespace { } }
