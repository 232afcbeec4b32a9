// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK and the JVM bridge): Android.Runtime.
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    [Flags]
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) : this(name) { Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class IntDefAttribute : Attribute
    {
        public string Type { get; set; }
        public string[] Fields { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }

    public struct JValue
    {
        internal readonly long Value;
        public JValue(int value) { Value = value; }
        public JValue(IJavaObject value) { Value = (long)(value?.Handle ?? IntPtr.Zero); }
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    public class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : Jvm.Get(handle) as IDictionary<K, V> ?? new Dictionary<K, V>();
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => dictionary == null ? IntPtr.Zero : Jvm.Keep(dictionary);
    }

    public static unsafe class JNIEnv
    {
        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : Jvm.Keep(text);
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => Jvm.Get(value) as string;
        public static void DeleteLocalRef(IntPtr handle) { }
        /// <summary>
        /// Global references are the same handle, and deleting a reference does nothing, unlike
        /// JNI, which creates and frees separate references.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;
        public static void DeleteGlobalRef(IntPtr handle) { }
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        /// <summary>
        /// Always true, unlike JNI, which checks the object's class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => true;
        public static IntPtr GetObjectClass(IntPtr handle) => Peer(handle)?.JniPeerType.PeerReference.Handle ?? Jvm.NewHandle();
        public static string GetClassNameFromInstance(IntPtr handle) => Peer(handle)?.JniPeerTypeName ?? "java/lang/Object";
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) =>
            Jvm.Keep(new[] { (Jvm.Get(kls) as JniType)?.Name ?? "java/lang/Object", name + "." + signature });
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);
        /// <summary>
        /// The call is only recorded, and the result is a fixed 0 here and false below, unlike JNI,
        /// which returns the Java method's result.
        /// </summary>
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) { Call(jobject, jmethod, null); return 0; }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { Call(jobject, jmethod, parms); return false; }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        /// <summary>
        /// Any non-zero handle gives an empty array of the element type, unlike Xamarin.Android,
        /// which copies the Java array's elements.
        /// </summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type = null) =>
            array_ptr == IntPtr.Zero ? null : Array.CreateInstance(element_type ?? typeof(object), 0);

        static JniPeerMembers Peer(IntPtr handle) => (Jvm.Get(handle) as Java.Lang.Object)?.JniPeerMembers;
        static IntPtr Call(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            var m = (string[])Jvm.Get(jmethod);
            return JniPeerMembers.Record(m[0], m[1], Jvm.Get(jobject), (long*)parms);
        }
    }
}
