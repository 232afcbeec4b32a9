// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK and the JVM bridge): Java.Lang, Java.Lang.Annotation, Java.Util.
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public class Object : IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));
        IntPtr handle;

        public Object() { SetHandle(Jvm.NewHandle(), JniHandleOwnership.TransferLocalRef); }
        public Object(IntPtr handle, JniHandleOwnership transfer) { if (handle != IntPtr.Zero) SetHandle(handle, transfer); }

        public IntPtr Handle => handle;
        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;
        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { handle = value; Jvm.Bind(value, this); }

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        /// <summary>
        /// Disposal only unbinds the handle from this peer, unlike Xamarin.Android, which also
        /// deletes the JNI reference.
        /// </summary>
        protected virtual void Dispose(bool disposing) { Jvm.Unbind(handle, this); handle = IntPtr.Zero; }

        /// <summary>
        /// The text is built as the type name, "@", and the handle in hex, unlike Xamarin.Android,
        /// which calls the Java object's toString().
        /// </summary>
        public override string ToString() =>
            (JniPeerMembers == _members ? GetType().FullName : JniPeerMembers.JniPeerTypeName.Replace('/', '.')) + "@" + handle.ToString("x");

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T>(handle, transfer);

        // The peer already known for the handle, else a new one: a Java string, the "...Invoker" of an interface or abstract class, or the class itself.
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            object known = Jvm.Get(handle);
            if (known is T peer)
                return peer;
            Type type = typeof(T);
            if (known is string && type.IsAssignableFrom(typeof(String)))
                type = typeof(String);
            else if (type.IsInterface || type.IsAbstract)
                type = type.Assembly.GetType(type.FullName + "Invoker", true);
            return (T)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }
    }

    public sealed class String : Object
    {
        readonly string value;
        public String(string value) : base(JNIEnv.NewString(value), JniHandleOwnership.TransferLocalRef) { this.value = value; }
        String(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { value = JNIEnv.GetString(handle, transfer); }
        public override string ToString() => value;
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public sealed class Class : Object
    {
        Class(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public sealed class Long : Object
    {
        Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public sealed class Boolean : Object
    {
        Boolean(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Java.Lang.Annotation
{
    public interface IAnnotation : IJavaObject
    {
        Java.Lang.Class AnnotationType();
        bool Equals(Java.Lang.Object obj);
        int GetHashCode();
        string ToString();
    }
}

namespace Java.Util
{
    public class Date : Java.Lang.Object
    {
        protected Date(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}
