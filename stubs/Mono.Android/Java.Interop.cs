// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK and the JVM bridge): Java.Interop, over a plain "JVM" of handles that records each call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Runtime;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable { }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    public struct JniArgumentValue
    {
        internal readonly long Value;
        public JniArgumentValue(IntPtr value) { Value = (long)value; }
        public JniArgumentValue(int value) { Value = value; }
    }

    public sealed class JniType
    {
        internal readonly string Name;
        internal JniType(string name) { Name = name; PeerReference = new JniObjectReference(Jvm.Keep(this)); }
        public JniObjectReference PeerReference { get; }
    }

    // One call that reached the "JVM": Java type, member as "name.(params)return" ("<init>.(params)V" for a constructor),
    // the receiver (null when static) and the arguments (Java strings as .NET strings, objects as their managed peers).
    public sealed class JniCall
    {
        internal JniCall(string type, string member, object self, object[] args) { JniType = type; Member = member; Self = self; Args = args; }
        public string JniType { get; }
        public string Member { get; }
        public object Self { get; }
        public IReadOnlyList<object> Args { get; }
        public override string ToString() => $"{JniType} {Member} ({string.Join(", ", Args.Select(a => a is string s ? "\"" + s + "\"" : a ?? "null"))})";
    }

    public class JniPeerMembers
    {
        static readonly List<JniCall> journal = new List<JniCall>();

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields();
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        // The journal: every Java method and constructor called so far, oldest first.
        public static IReadOnlyList<JniCall> Journal { get { lock (journal) return journal.ToArray(); } }
        public static void ClearJournal() { lock (journal) journal.Clear(); }

        internal static unsafe IntPtr Record(string type, string member, object self, long* args)
        {
            var call = new JniCall(type, member, self, Jvm.Args(member, args));
            lock (journal) journal.Add(call);
            string ret = member.Substring(member.LastIndexOf(')') + 1);
            // A Java String result, like a primitive result, comes back as a zero handle, so it
            // reads as null. A method whose result is its own declaring type returns the
            // receiver's handle. Any other object result is a fresh handle with nothing behind it,
            // unlike JNI, which returns what the Java method returned.
            if (ret[0] != 'L' && ret[0] != '[' || ret == "Ljava/lang/String;")
                return IntPtr.Zero;
            return ret == "L" + type + ";" && self is IJavaObject o ? o.Handle : Jvm.NewHandle();
        }

        internal unsafe JniObjectReference Call(string member, IJavaPeerable self, JniArgumentValue* args) =>
            new JniObjectReference(Record(JniPeerTypeName, member, self, (long*)args));
    }

    public sealed unsafe class JniInstanceMethods
    {
        readonly JniPeerMembers m;
        internal JniInstanceMethods(JniPeerMembers members) { m = members; }
        /// <summary>
        /// The constructor signature and arguments are ignored and a fresh handle is returned. The
        /// next line only records the constructor call, unlike Java.Interop, which creates the Java
        /// instance.
        /// </summary>
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => new JniObjectReference(Jvm.NewHandle());
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) => m.Call("<init>." + constructorSignature, self, parameters);
        public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call(encodedMember, self, parameters);
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call(encodedMember, self, parameters);
        /// <summary>
        /// The call is recorded, and the result is a fixed 0 here and false on the next line,
        /// unlike Java.Interop, which returns the Java method's result.
        /// </summary>
        public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { m.Call(encodedMember, self, parameters); return 0; }
        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { m.Call(encodedMember, self, parameters); return false; }
        public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call(encodedMember, self, parameters);
        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call(encodedMember, self, parameters);
    }

    public sealed unsafe class JniStaticMethods
    {
        readonly JniPeerMembers m;
        internal JniStaticMethods(JniPeerMembers members) { m = members; }
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => m.Call(encodedMember, null, parameters);
        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => m.Call(encodedMember, null, parameters);
    }

    public sealed class JniStaticFields
    {
        static readonly Dictionary<string, IntPtr> values = new Dictionary<string, IntPtr>();
        internal JniStaticFields() { }
        public JniObjectReference GetObjectValue(string encodedMember)
        {
            lock (values)
            {
                if (!values.TryGetValue(encodedMember, out IntPtr h))
                    values[encodedMember] = h = Jvm.NewHandle();
                return new JniObjectReference(h);
            }
        }
    }

    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (!(implementor?.Target is TImplementor impl))
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (!(implementor?.Target is TImplementor impl))
                return;
            remove(impl);
            if (!empty(impl))
                return;
            unsetListener(impl);
            impl.Dispose();
            implementor = null;
        }
    }

    // The "JVM": handles are numbers; a handle may stand for a managed peer, a Java string, a class, a method id or a map.
    static class Jvm
    {
        static long last = 0x1000;
        static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();

        internal static IntPtr NewHandle() => new IntPtr(Interlocked.Add(ref last, 4));
        internal static IntPtr Keep(object value) { var h = NewHandle(); lock (objects) objects[h] = value; return h; }
        internal static object Get(IntPtr h) { lock (objects) return objects.TryGetValue(h, out object o) ? o : null; }
        internal static void Bind(IntPtr h, Java.Lang.Object peer) { lock (objects) if (!objects.ContainsKey(h)) objects[h] = peer; }
        internal static void Unbind(IntPtr h, Java.Lang.Object peer) { lock (objects) if (Get(h) == peer) objects.Remove(h); }

        internal static unsafe object[] Args(string member, long* p)
        {
            var args = new List<object>();
            for (int i = member.IndexOf('(') + 1; p != null && member[i] != ')'; i++)
            {
                char c = member[i];
                while (member[i] == '[') i++;
                if (member[i] == 'L') i = member.IndexOf(';', i);
                long v = p[args.Count];
                args.Add(c switch { 'I' => (int)v, 'Z' => v != 0, 'L' or '[' => Get(new IntPtr(v)) ?? (v == 0 ? null : (object)new IntPtr(v)), _ => (object)v });
            }
            return args.ToArray();
        }
    }
}
