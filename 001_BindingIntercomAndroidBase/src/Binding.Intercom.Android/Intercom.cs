/*
 * Exposes the Java class io/intercom/android/sdk/Intercom to C# as an abstract peer type, together
 * with its nested LogLevel constants, the Visibility enum and an invoker for the LogLevel
 * interface. Static members such as Initialize, Client and SetLogLevel turn their arguments into
 * JNI values and call the Java statics through the shared _members table. Abstract instance
 * members carry connector names in their Register attributes. When a managed subclass overrides
 * one, Java reaches it through a cached delegate that wraps a static n_ method, which looks up the
 * managed peer and forwards the call. The UnreadConversationCountEvent event is built on the add
 * and remove listener methods and registers one Java-visible listener object on first
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Android.Runtime;
using Android.Database;
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;

namespace Binding.Intercom.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']"
	[global::Android.Runtime.RegisterAttribute ("io/intercom/android/sdk/Intercom", DoNotGenerateAcw=true)]
	public abstract partial class Intercom : Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/field[@name='GCM_RECEIVER']"
		[Register ("GCM_RECEIVER")]
		public const string GcmReceiver = (string) "intercom_sdk";

		// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/field[@name='GONE']"
		[Register ("GONE")]
		public static global::Binding.Intercom.Android.Intercom.Visibility Gone {
			get {
				// Each read looks up the static field through this outer class's _members table
				// and wraps the result. TransferLocalRef hands the fresh local reference to the
				// wrapper, which then owns it. No value is cached, so every access crosses JNI.
				return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.Visibility> (_members.StaticFields.GetObjectValue ("GONE.Lio/intercom/android/sdk/Intercom$Visibility;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/field[@name='VISIBLE']"
		[Register ("VISIBLE")]
		public static global::Binding.Intercom.Android.Intercom.Visibility Visible {
			get {
				// Same lookup as Gone, but for the VISIBLE field, also read through the outer
				// class's member table; each access makes a new JNI call.
				return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.Visibility> (_members.StaticFields.GetObjectValue ("VISIBLE.Lio/intercom/android/sdk/Intercom$Visibility;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the handle of the Java class reference that _members already holds. Callers only
		/// borrow it and must not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every static and instance JNI lookup in this type goes through this member table, so
		/// subclasses resolve against the same Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares an object's type with ThresholdType and uses ThresholdClass when
		/// deciding how to call into Java for a managed subclass versus a direct wrapper. Both come
		/// from _members so they stay consistent with each other.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Paired with ThresholdClass above; returns the managed type recorded in _members, which
		/// is Intercom itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer says whether
		/// this wrapper takes over the given reference or only borrows it.
		/// </summary>
		protected Intercom (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/constructor[@name='Intercom' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Intercom () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created the object first and is only
			// attaching this managed peer. Going on here would create a second Java object for one
			// peer.
			if (Handle != IntPtr.Zero)
				return;

			// Starts creation for the runtime type with the no-argument Java constructor
			// signature. Because this class is abstract, GetType() is always a subclass.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is set between the start and finish calls, so the managed object is
			// already tied to its Java object while the Java constructor completes.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the "()V" construction started above; the signature here must match the
			// one passed to StartCreateInstance.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// A subclass supplies the count. The connector name in the Register attribute lets Java
		/// calls to getUnreadConversationCount reach that override.
		/// </summary>
		public abstract int UnreadConversationCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='getUnreadConversationCount' and count(parameter)=0]"
			[Register ("getUnreadConversationCount", "()I", "GetGetUnreadConversationCountHandler")]
			get;
		}

		/// <summary>
		/// Holds the connector delegate once built, so every later registration reuses the same
		/// instance instead of wrapping n_GetUnreadConversationCount again.
		/// </summary>
		static Delegate cb_getUnreadConversationCount;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on UnreadConversationCount. The runtime calls it when it
		/// binds a managed override to the Java native method.
		/// </summary>
		static Delegate GetGetUnreadConversationCountHandler ()
		{
			// CreateDelegate wraps n_GetUnreadConversationCount so that an exception thrown in
			// managed code is handled by the runtime at the JNI boundary.
			if (cb_getUnreadConversationCount == null)
				cb_getUnreadConversationCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetUnreadConversationCount);
			return cb_getUnreadConversationCount;
		}

		/// <summary>
		/// Entry point Java invokes. jnienv is the JNI environment and native__this the receiver,
		/// and the int result goes straight back to Java.
		/// </summary>
		static int n_GetUnreadConversationCount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the receiver reference belongs to the JNI call frame and not
			// to this wrapper.
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the abstract property dispatches to the subclass override.
			return __this.UnreadConversationCount;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for AddUnreadConversationCountListener, created on first
		/// request.
		/// </summary>
		static Delegate cb_addUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on AddUnreadConversationCountListener. It returns the
		/// delegate taking environment, receiver and the listener reference.
		/// </summary>
		static Delegate GetAddUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_Handler ()
		{
			if (cb_addUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_ == null)
				cb_addUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_);
			return cb_addUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_;
		}

		/// <summary>
		/// Java calls this with the listener as a raw reference. Nothing is returned because the
		/// Java method is void.
		/// </summary>
		static void n_AddUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			// Resolves the managed peer for the receiver, borrowing the reference from the JNI
			// frame.
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Maps the Java listener argument to its managed interface. The reference stays owned
			// by the JNI frame.
			global::Binding.Intercom.Android.IUnreadConversationCountListener listener = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.IUnreadConversationCountListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so the subclass override of AddUnreadConversationCountListener runs.
			__this.AddUnreadConversationCountListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Factory passed to EventHelper in the event's add accessor. The new implementor is
		/// constructed with this instance.
		/// </summary>
		IUnreadConversationCountListenerImplementor CreateIUnreadConversationCountListenerImplementor ()
		{
			return new IUnreadConversationCountListenerImplementor (this);
		}

		[global::System.Obsolete ("Use the 'LogLevel' type. This type will be removed in a future release.")]
		[global::Android.Runtime.RegisterAttribute ("io/intercom/android/sdk/Intercom$LogLevel", DoNotGenerateAcw=true)]
		public abstract partial class LogLevelConsts : global::Binding.Intercom.Android.Intercom.LogLevel {
			/// <summary>
			/// Private constructor, so the class can't be created or subclassed elsewhere. It
			/// exists so the LogLevel constants can also be reached through the LogLevelConsts
			/// name, since constants are inherited.
			/// </summary>
			LogLevelConsts ()
			{
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='io.intercom.android.sdk']/interface[@name='Intercom.LogLevel']"
		[Register ("io/intercom/android/sdk/Intercom$LogLevel", DoNotGenerateAcw=true)]
		internal partial class ILogLevelInvoker : global::Java.Lang.Object, global::Binding.Intercom.Android.Intercom.ILogLevel {
			/// <summary>
			/// Global reference to the wrapped object's concrete Java class, created in the
			/// constructor and released in Dispose. The method IDs below are looked up on it, so
			/// they resolve against the actual class rather than the interface.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Maps a JNI handle to the managed ILogLevel. transfer decides whether the returned
			/// wrapper owns the reference; "new" hides the inherited GetObject.
			/// </summary>
			public static new global::Binding.Intercom.Android.Intercom.ILogLevel GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.ILogLevel> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, before any wrapper state exists. A handle of
			/// the wrong Java type is rejected before the peer can take ownership of it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// java_class_ref is the declared LogLevel type. The exception message names the
				// handle's real Java class, so a bad cast can be traced.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "io.intercom.android.sdk.Intercom.LogLevel"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference before base disposal and then zeroes the field. A
			/// second Dispose call finds Zero and skips the delete instead of freeing the reference
			/// twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Order matters: Validate checks the handle, the base constructor takes it according
			/// to transfer, and only then is the concrete class reference created.
			/// </summary>
			public ILogLevelInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference valid only in the current JNI frame. It
				// is promoted to a global reference for the invoker's lifetime, and the local one
				// is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached connector delegate for annotationType, built once on first request.
			/// </summary>
			static Delegate cb_annotationType;
#pragma warning disable 0169
			/// <summary>
			/// Returns the wrapper around n_AnnotationType and creates it the first time.
			/// </summary>
			static Delegate GetAnnotationTypeHandler ()
			{
				if (cb_annotationType == null)
					cb_annotationType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AnnotationType);
				return cb_annotationType;
			}

			/// <summary>
			/// Java-to-managed path for annotationType. It resolves the receiver as ILogLevel and
			/// returns the resulting Class to Java.
			/// </summary>
			static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
			{
				// ToLocalJniHandle produces a new local reference for the result, which Java
				// receives as the return value.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.ILogLevel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AnnotationType ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for annotationType, filled on first use. It is per instance because it is
			/// looked up on this object's own class_ref.
			/// </summary>
			IntPtr id_annotationType;
			/// <summary>
			/// Managed-to-Java path. It calls annotationType on the wrapped object through the
			/// cached ID.
			/// </summary>
			public global::Java.Lang.Class AnnotationType ()
			{
				// The name and signature must match the Java method exactly; otherwise GetMethodID
				// fails here on first use.
				if (id_annotationType == IntPtr.Zero)
					id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
				// CallObjectMethod returns a local reference, and TransferLocalRef hands it to the
				// Class wrapper.
				return global::Java.Lang.Object.GetObject<Java.Lang.Class> (JNIEnv.CallObjectMethod  (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached connector delegate for equals(Object).
			/// </summary>
			static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the three-pointer delegate (environment, receiver, argument) on first
			/// request.
			/// </summary>
			static Delegate GetEquals_Ljava_lang_Object_Handler ()
			{
				if (cb_equals_Ljava_lang_Object_ == null)
					cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Equals_Ljava_lang_Object_);
				return cb_equals_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java calls this with both objects as raw references. The boolean result goes back to
			/// Java directly.
			/// </summary>
			static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
			{
				// Borrowed receiver reference, resolved as the ILogLevel interface.
				global::Binding.Intercom.Android.Intercom.ILogLevel __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.ILogLevel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The argument is mapped to a general Java.Lang.Object peer, also borrowing its
				// reference.
				global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
				return __this.Equals (obj);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for equals, looked up on class_ref on first call.
			/// </summary>
			IntPtr id_equals_Ljava_lang_Object_;
			/// <summary>
			/// Calls Java equals on the wrapped object with obj as the single argument.
			/// </summary>
			public unsafe bool Equals (global::Java.Lang.Object obj)
			{
				if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
				// One stack-allocated slot, matching the single Object parameter in the signature.
				// It lives until this method returns, which covers the synchronous call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (obj);
				return JNIEnv.CallBooleanMethod (Handle, id_equals_Ljava_lang_Object_, __args);
			}

			/// <summary>
			/// Cached connector delegate for hashCode.
			/// </summary>
			static Delegate cb_hashCode;
#pragma warning disable 0169
			/// <summary>
			/// Creates the wrapper around n_GetHashCode once and returns it on every request.
			/// </summary>
			static Delegate GetGetHashCodeHandler ()
			{
				if (cb_hashCode == null)
					cb_hashCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetHashCode);
				return cb_hashCode;
			}

			/// <summary>
			/// Java-to-managed path. It resolves the receiver and returns its hash code as a plain
			/// int.
			/// </summary>
			static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.ILogLevel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetHashCode ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for hashCode, looked up on first call.
			/// </summary>
			IntPtr id_hashCode;
			/// <summary>
			/// "new" hides the inherited GetHashCode. It calls Java hashCode on the wrapped object
			/// through the cached ID.
			/// </summary>
			public new int GetHashCode ()
			{
				if (id_hashCode == IntPtr.Zero)
					id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
				// The int result needs no reference cleanup.
				return JNIEnv.CallIntMethod  (Handle, id_hashCode);
			}

			/// <summary>
			/// Cached connector delegate for toString.
			/// </summary>
			static Delegate cb_toString;
#pragma warning disable 0169
			/// <summary>
			/// Creates the wrapper around n_ToString on first request.
			/// </summary>
			static Delegate GetToStringHandler ()
			{
				if (cb_toString == null)
					cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
				return cb_toString;
			}

			/// <summary>
			/// Java-to-managed path that returns the managed string form to Java.
			/// </summary>
			static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
			{
				// NewString creates a Java string from the managed result, and that local
				// reference becomes Java's return value.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.ILogLevel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToString ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for toString, looked up on first call.
			/// </summary>
			IntPtr id_toString;
			/// <summary>
			/// "new" hides the inherited ToString and calls Java toString on the wrapped object.
			/// </summary>
			public new string ToString ()
			{
				if (id_toString == IntPtr.Zero)
					id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
				// GetString converts the Java string, and with TransferLocalRef it releases the
				// local reference the call returned.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The declared interface class from _members, used only by Validate. The instance
			/// field class_ref holds the object's concrete class instead.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Member table for the LogLevel Java type, shared by all invokers.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Uses the concrete class of the wrapped object as the threshold, not the declared
			/// interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Managed type recorded in _members, ILogLevelInvoker.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Static member table for the LogLevel Java type. It is initialized with the type's
			/// statics, before Validate first reads java_class_ref.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("io/intercom/android/sdk/Intercom$LogLevel", typeof (ILogLevelInvoker));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.LogLevel']"
		[Register ("io/intercom/android/sdk/Intercom$LogLevel", DoNotGenerateAcw=true)]
		public abstract partial class LogLevel : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.LogLevel']/field[@name='ASSERT']"
			[Register ("ASSERT")]
			public const int Assert = (int) 7;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.LogLevel']/field[@name='DEBUG']"
			[Register ("DEBUG")]
			public const int Debug = (int) 3;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.LogLevel']/field[@name='DISABLED']"
			[Register ("DISABLED")]
			public const int Disabled = (int) 8;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.LogLevel']/field[@name='ERROR']"
			[Register ("ERROR")]
			public const int Error = (int) 6;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.LogLevel']/field[@name='INFO']"
			[Register ("INFO")]
			public const int Info = (int) 4;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.LogLevel']/field[@name='VERBOSE']"
			[Register ("VERBOSE")]
			public const int Verbose = (int) 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.LogLevel']/field[@name='WARN']"
			[Register ("WARN")]
			public const int Warn = (int) 5;

			/// <summary>
			/// Internal, so only this assembly can derive from LogLevel, as LogLevelConsts does.
			/// The int constants above match the android.util.Log priorities 2 (VERBOSE) through 7
			/// (ASSERT), with DISABLED at 8 above all of them. SetLogLevel takes a plain int and
			/// passes it on unchecked.
			/// </summary>
			internal LogLevel ()
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.Visibility']"
		[Register ("io/intercom/android/sdk/Intercom$Visibility", DoNotGenerateAcw=true)]
		public sealed partial class Visibility : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.Visibility']/field[@name='GONE']"
			[Register ("GONE")]
			public static global::Binding.Intercom.Android.Intercom.Visibility Gone {
				get {
					// Reads the GONE enum constant from the Visibility class's own member table
					// and wraps it. Each access crosses JNI, and the new local reference goes to
					// the wrapper.
					return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.Visibility> (_members.StaticFields.GetObjectValue ("GONE.Lio/intercom/android/sdk/Intercom$Visibility;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.Visibility']/field[@name='VISIBLE']"
			[Register ("VISIBLE")]
			public static global::Binding.Intercom.Android.Intercom.Visibility Visible {
				get {
					// Same lookup as Gone for the VISIBLE constant, again without caching.
					return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.Visibility> (_members.StaticFields.GetObjectValue ("VISIBLE.Lio/intercom/android/sdk/Intercom$Visibility;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Borrowed handle of the Visibility Java class held by _members; callers must not
			/// delete it.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Member table used by every static lookup in Visibility.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold class and type both come from the Visibility member table, so they
			/// describe the same Java class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal: enum values are only obtained by wrapping existing Java constants, never
			/// by constructing new ones from outside.
			/// </summary>
			internal Visibility (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.Visibility']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lio/intercom/android/sdk/Intercom$Visibility;", "")]
			public static unsafe global::Binding.Intercom.Android.Intercom.Visibility ValueOf (string p0)
			{
				// NewString makes a local Java string that must be freed. The finally block
				// deletes it whether valueOf returns or throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// One argument slot for the single String parameter of valueOf.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Java's Enum.valueOf matches the exact constant name, case included, and
					// throws IllegalArgumentException for any other string. For example, "GONE"
					// yields Gone while "gone" fails.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/intercom/android/sdk/Intercom$Visibility;", __args);
					// The result's local reference is handed to the wrapper via TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.Visibility> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs after the call, including when Java threw, so the argument string never
					// outlives this method.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom.Visibility']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lio/intercom/android/sdk/Intercom$Visibility;", "")]
			public static unsafe global::Binding.Intercom.Android.Intercom.Visibility[] Values ()
			{
				// values() returns a new Java array on each call. GetArray builds a managed
				// Visibility[] from it, and TransferLocalRef releases the array reference
				// afterwards.
				return (global::Binding.Intercom.Android.Intercom.Visibility[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lio/intercom/android/sdk/Intercom$Visibility;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Binding.Intercom.Android.Intercom.Visibility));
			}

			/// <summary>
			/// XAPeerMembers for the Visibility Java class. Every static field read and static call
			/// in Visibility goes through it.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/Intercom$Visibility", typeof (Visibility));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='addUnreadConversationCountListener' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.UnreadConversationCountListener']]"
		[Register ("addUnreadConversationCountListener", "(Lio/intercom/android/sdk/UnreadConversationCountListener;)V", "GetAddUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_Handler")]
		public abstract void AddUnreadConversationCountListener (global::Binding.Intercom.Android.IUnreadConversationCountListener listener);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='displayConversationsList' and count(parameter)=0]"
		[Register ("displayConversationsList", "()V", "GetDisplayConversationsListHandler")]
		public abstract void DisplayConversationsList ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='displayHelpCenter' and count(parameter)=0]"
		[Register ("displayHelpCenter", "()V", "GetDisplayHelpCenterHandler")]
		public abstract void DisplayHelpCenter ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='displayMessageComposer' and count(parameter)=0]"
		[Register ("displayMessageComposer", "()V", "GetDisplayMessageComposerHandler")]
		public abstract void DisplayMessageComposer ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='displayMessageComposer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("displayMessageComposer", "(Ljava/lang/String;)V", "GetDisplayMessageComposer_Ljava_lang_String_Handler")]
		public abstract void DisplayMessageComposer (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='displayMessenger' and count(parameter)=0]"
		[Register ("displayMessenger", "()V", "GetDisplayMessengerHandler")]
		public abstract void DisplayMessenger ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='handlePushMessage' and count(parameter)=0]"
		[Register ("handlePushMessage", "()V", "GetHandlePushMessageHandler")]
		public abstract void HandlePushMessage ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='handlePushMessage' and count(parameter)=1 and parameter[1][@type='android.app.TaskStackBuilder']]"
		[Register ("handlePushMessage", "(Landroid/app/TaskStackBuilder;)V", "GetHandlePushMessage_Landroid_app_TaskStackBuilder_Handler")]
		public abstract void HandlePushMessage (global::Android.App.TaskStackBuilder stackBuilder);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='hideMessenger' and count(parameter)=0]"
		[Register ("hideMessenger", "()V", "GetHideMessengerHandler")]
		public abstract void HideMessenger ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='logEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("logEvent", "(Ljava/lang/String;)V", "GetLogEvent_Ljava_lang_String_Handler")]
		public abstract void LogEvent (string eventName);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='logEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map']]"
		[Register ("logEvent", "(Ljava/lang/String;Ljava/util/Map;)V", "GetLogEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public abstract void LogEvent (string eventName, global::System.Collections.Generic.IDictionary<string, object> metadata);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='logout' and count(parameter)=0]"
		[Register ("logout", "()V", "GetLogoutHandler")]
		public abstract void Logout ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='registerIdentifiedUser' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.identity.Registration']]"
		[Register ("registerIdentifiedUser", "(Lio/intercom/android/sdk/identity/Registration;)V", "GetRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public abstract void RegisterIdentifiedUser (global::Binding.Intercom.Android.Identity.Registration registration);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='registerUnidentifiedUser' and count(parameter)=0]"
		[Register ("registerUnidentifiedUser", "()V", "GetRegisterUnidentifiedUserHandler")]
		public abstract void RegisterUnidentifiedUser ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='removeUnreadConversationCountListener' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.UnreadConversationCountListener']]"
		[Register ("removeUnreadConversationCountListener", "(Lio/intercom/android/sdk/UnreadConversationCountListener;)V", "GetRemoveUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_Handler")]
		public abstract void RemoveUnreadConversationCountListener (global::Binding.Intercom.Android.IUnreadConversationCountListener listener);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler")]
		public abstract void Reset ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='setBottomPadding' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBottomPadding", "(I)V", "GetSetBottomPadding_IHandler")]
		public abstract void SetBottomPadding (int padding);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='setInAppMessageVisibility' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.Intercom.Visibility']]"
		[Register ("setInAppMessageVisibility", "(Lio/intercom/android/sdk/Intercom$Visibility;)V", "GetSetInAppMessageVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler")]
		public abstract void SetInAppMessageVisibility (global::Binding.Intercom.Android.Intercom.Visibility visibility);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='setLauncherVisibility' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.Intercom.Visibility']]"
		[Register ("setLauncherVisibility", "(Lio/intercom/android/sdk/Intercom$Visibility;)V", "GetSetLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler")]
		public abstract void SetLauncherVisibility (global::Binding.Intercom.Android.Intercom.Visibility visibility);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='setUserHash' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setUserHash", "(Ljava/lang/String;)V", "GetSetUserHash_Ljava_lang_String_Handler")]
		public abstract void SetUserHash (string hash);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='updateUser' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.UserAttributes']]"
		[Register ("updateUser", "(Lio/intercom/android/sdk/UserAttributes;)V", "GetUpdateUser_Lio_intercom_android_sdk_UserAttributes_Handler")]
		public abstract void UpdateUser (global::Binding.Intercom.Android.UserAttributes userAttributes);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='client' and count(parameter)=0]"
		[Register ("client", "()Lio/intercom/android/sdk/Intercom;", "")]
		public static unsafe global::Binding.Intercom.Android.Intercom Client ()
		{
			// Calls the static client() with no arguments and wraps the returned object. The
			// wrapper takes ownership of the local reference, and each call crosses JNI.
			return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (_members.StaticMethods.InvokeObjectMethod ("client.()Lio/intercom/android/sdk/Intercom;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='initialize' and count(parameter)=3 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("initialize", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void Initialize (global::Android.App.Application application, string apiKey, string appId)
		{
			// Both strings become local references before the try, so the finally block always has
			// them to delete.
			IntPtr native_apiKey = JNIEnv.NewString (apiKey);
			IntPtr native_appId = JNIEnv.NewString (appId);
			try {
				// Three slots in the order of the Java signature: Application, then apiKey, then
				// appId. The two strings share a type, so their order is checked only by reading
				// this code.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null application is sent as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue (application == null ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				__args [1] = new JniArgumentValue (native_apiKey);
				__args [2] = new JniArgumentValue (native_appId);
				// The lookup string combines method name and signature and must match the Java
				// declaration exactly.
				_members.StaticMethods.InvokeVoidMethod ("initialize.(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				// Deleted even if the Java call throws, so repeated calls don't pile up local
				// references in the current frame.
				JNIEnv.DeleteLocalRef (native_apiKey);
				JNIEnv.DeleteLocalRef (native_appId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='registerForLaterInitialisation' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[Register ("registerForLaterInitialisation", "(Landroid/app/Application;)V", "")]
		public static unsafe void RegisterForLaterInitialisation (global::Android.App.Application p0)
		{
			// One slot for the Application argument; no strings are created, so nothing needs a
			// finally block.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null application becomes IntPtr.Zero and reaches Java as null.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The name string must match the Java spelling registerForLaterInitialisation exactly,
			// since the method is found by name and signature.
			_members.StaticMethods.InvokeVoidMethod ("registerForLaterInitialisation.(Landroid/app/Application;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setLogLevel", "(I)V", "")]
		public static unsafe void SetLogLevel ([global::Android.Runtime.IntDefAttribute (Type = "", Fields = new string [] { "", "", "", "", "", "", "" })] int p0)
		{
			// The int is copied into the argument slot as-is, with no range check on the managed
			// side.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Static void call with the single int argument; the signature "(I)V" must match the
			// Java method.
			_members.StaticMethods.InvokeVoidMethod ("setLogLevel.(I)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='Intercom']/method[@name='unregisterForLateInitialisation' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[Register ("unregisterForLateInitialisation", "(Landroid/app/Application;)V", "")]
		public static unsafe void UnregisterForLateInitialisation (global::Android.App.Application p0)
		{
			// Same single-argument marshalling as RegisterForLaterInitialisation.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The Java name here is unregisterForLateInitialisation, spelled differently from the
			// register method. Each string must match its own Java declaration.
			_members.StaticMethods.InvokeVoidMethod ("unregisterForLateInitialisation.(Landroid/app/Application;)V", __args);
		}

		/// <summary>
		/// Cached connector delegate named by the Register attribute on DisplayConversationsList.
		/// </summary>
		static Delegate cb_displayConversationsList;
#pragma warning disable 0169
		/// <summary>
		/// Creates the two-pointer delegate on first request, since the Java method has no
		/// parameters.
		/// </summary>
		static Delegate GetDisplayConversationsListHandler ()
		{
			if (cb_displayConversationsList == null)
				cb_displayConversationsList = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisplayConversationsList);
			return cb_displayConversationsList;
		}

		/// <summary>
		/// Resolves the borrowed receiver and runs the subclass override.
		/// </summary>
		static void n_DisplayConversationsList (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisplayConversationsList ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for DisplayHelpCenter.
		/// </summary>
		static Delegate cb_displayHelpCenter;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapper around n_DisplayHelpCenter once.
		/// </summary>
		static Delegate GetDisplayHelpCenterHandler ()
		{
			if (cb_displayHelpCenter == null)
				cb_displayHelpCenter = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisplayHelpCenter);
			return cb_displayHelpCenter;
		}

		/// <summary>
		/// No arguments to convert: the receiver lookup is the only marshalling step.
		/// </summary>
		static void n_DisplayHelpCenter (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisplayHelpCenter ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for the parameterless DisplayMessageComposer overload.
		/// </summary>
		static Delegate cb_displayMessageComposer;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the "()V" overload. The string overload has its own delegate below, because
		/// each Java signature needs a separate native method.
		/// </summary>
		static Delegate GetDisplayMessageComposerHandler ()
		{
			if (cb_displayMessageComposer == null)
				cb_displayMessageComposer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisplayMessageComposer);
			return cb_displayMessageComposer;
		}

		/// <summary>
		/// Forwards to the parameterless overload on the subclass.
		/// </summary>
		static void n_DisplayMessageComposer (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisplayMessageComposer ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for the DisplayMessageComposer(string) overload.
		/// </summary>
		static Delegate cb_displayMessageComposer_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the three-pointer delegate that carries the string argument.
		/// </summary>
		static Delegate GetDisplayMessageComposer_Ljava_lang_String_Handler ()
		{
			if (cb_displayMessageComposer_Ljava_lang_String_ == null)
				cb_displayMessageComposer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DisplayMessageComposer_Ljava_lang_String_);
			return cb_displayMessageComposer_Ljava_lang_String_;
		}

		/// <summary>
		/// Java passes the string as a raw reference in native_p0.
		/// </summary>
		static void n_DisplayMessageComposer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is converted to a managed string. DoNotTransfer leaves the argument
			// reference to the JNI frame.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DisplayMessageComposer (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for DisplayMessenger.
		/// </summary>
		static Delegate cb_displayMessenger;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapper around n_DisplayMessenger on first request.
		/// </summary>
		static Delegate GetDisplayMessengerHandler ()
		{
			if (cb_displayMessenger == null)
				cb_displayMessenger = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisplayMessenger);
			return cb_displayMessenger;
		}

		/// <summary>
		/// Receiver lookup followed by a virtual call; nothing is returned.
		/// </summary>
		static void n_DisplayMessenger (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisplayMessenger ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for the parameterless HandlePushMessage overload.
		/// </summary>
		static Delegate cb_handlePushMessage;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the "()V" overload; the TaskStackBuilder overload is registered separately.
		/// </summary>
		static Delegate GetHandlePushMessageHandler ()
		{
			if (cb_handlePushMessage == null)
				cb_handlePushMessage = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandlePushMessage);
			return cb_handlePushMessage;
		}

		/// <summary>
		/// Forwards to the parameterless overload on the subclass.
		/// </summary>
		static void n_HandlePushMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandlePushMessage ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for HandlePushMessage(TaskStackBuilder).
		/// </summary>
		static Delegate cb_handlePushMessage_Landroid_app_TaskStackBuilder_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the three-pointer delegate carrying the builder reference.
		/// </summary>
		static Delegate GetHandlePushMessage_Landroid_app_TaskStackBuilder_Handler ()
		{
			if (cb_handlePushMessage_Landroid_app_TaskStackBuilder_ == null)
				cb_handlePushMessage_Landroid_app_TaskStackBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandlePushMessage_Landroid_app_TaskStackBuilder_);
			return cb_handlePushMessage_Landroid_app_TaskStackBuilder_;
		}

		/// <summary>
		/// native_stackBuilder is the Java TaskStackBuilder argument, owned by the JNI frame.
		/// </summary>
		static void n_HandlePushMessage_Landroid_app_TaskStackBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_stackBuilder)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Maps the builder to its managed Android.App peer, borrowing the reference.
			global::Android.App.TaskStackBuilder stackBuilder = global::Java.Lang.Object.GetObject<global::Android.App.TaskStackBuilder> (native_stackBuilder, JniHandleOwnership.DoNotTransfer);
			__this.HandlePushMessage (stackBuilder);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for HideMessenger.
		/// </summary>
		static Delegate cb_hideMessenger;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapper around n_HideMessenger once.
		/// </summary>
		static Delegate GetHideMessengerHandler ()
		{
			if (cb_hideMessenger == null)
				cb_hideMessenger = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HideMessenger);
			return cb_hideMessenger;
		}

		/// <summary>
		/// Receiver lookup followed by the virtual call to the override.
		/// </summary>
		static void n_HideMessenger (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HideMessenger ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for LogEvent(string).
		/// </summary>
		static Delegate cb_logEvent_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate for the single-string signature; the map overload has its own.
		/// </summary>
		static Delegate GetLogEvent_Ljava_lang_String_Handler ()
		{
			if (cb_logEvent_Ljava_lang_String_ == null)
				cb_logEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LogEvent_Ljava_lang_String_);
			return cb_logEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// Java passes the event name as a raw string reference.
		/// </summary>
		static void n_LogEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the name to a managed string without taking over the reference.
			string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
			__this.LogEvent (eventName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for LogEvent(string, Map).
		/// </summary>
		static Delegate cb_logEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Four pointers: environment, receiver, event name and metadata map.
		/// </summary>
		static Delegate GetLogEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_logEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_logEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_LogEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_logEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Both arguments arrive as references owned by the JNI frame.
		/// </summary>
		static void n_LogEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName, IntPtr native_metadata)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle turns the Java Map argument into the IDictionary the abstract method
			// expects, borrowing the reference.
			global::System.Collections.Generic.IDictionary<string, object> metadata = global::Android.Runtime.JavaDictionary<string, object>.FromJniHandle (native_metadata, JniHandleOwnership.DoNotTransfer);
			__this.LogEvent (eventName, metadata);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for Logout.
		/// </summary>
		static Delegate cb_logout;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapper around n_Logout on first request.
		/// </summary>
		static Delegate GetLogoutHandler ()
		{
			if (cb_logout == null)
				cb_logout = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Logout);
			return cb_logout;
		}

		/// <summary>
		/// Receiver lookup followed by the virtual call to the override.
		/// </summary>
		static void n_Logout (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Logout ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for RegisterIdentifiedUser.
		/// </summary>
		static Delegate cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate carrying the Registration reference.
		/// </summary>
		static Delegate GetRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler ()
		{
			if (cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ == null)
				cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_);
			return cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
		}

		/// <summary>
		/// native_registration is the Java Registration argument.
		/// </summary>
		static void n_RegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_registration)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Maps it to the managed Identity.Registration peer, borrowing the reference.
			global::Binding.Intercom.Android.Identity.Registration registration = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (native_registration, JniHandleOwnership.DoNotTransfer);
			__this.RegisterIdentifiedUser (registration);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for RegisterUnidentifiedUser.
		/// </summary>
		static Delegate cb_registerUnidentifiedUser;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapper around n_RegisterUnidentifiedUser once.
		/// </summary>
		static Delegate GetRegisterUnidentifiedUserHandler ()
		{
			if (cb_registerUnidentifiedUser == null)
				cb_registerUnidentifiedUser = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RegisterUnidentifiedUser);
			return cb_registerUnidentifiedUser;
		}

		/// <summary>
		/// No arguments: the call goes straight to the override.
		/// </summary>
		static void n_RegisterUnidentifiedUser (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RegisterUnidentifiedUser ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for RemoveUnreadConversationCountListener.
		/// </summary>
		static Delegate cb_removeUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate carrying the listener reference.
		/// </summary>
		static Delegate GetRemoveUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_Handler ()
		{
			if (cb_removeUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_ == null)
				cb_removeUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_);
			return cb_removeUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_;
		}

		/// <summary>
		/// Mirrors the add callback, with the listener passed as a raw reference.
		/// </summary>
		static void n_RemoveUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the listener the same way as in the add callback, borrowing the reference.
			global::Binding.Intercom.Android.IUnreadConversationCountListener listener = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.IUnreadConversationCountListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveUnreadConversationCountListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for Reset.
		/// </summary>
		static Delegate cb_reset;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapper around n_Reset on first request.
		/// </summary>
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Receiver lookup followed by the virtual call to the override.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reset ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for SetBottomPadding.
		/// </summary>
		static Delegate cb_setBottomPadding_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate's third parameter is an int, not a pointer, matching the "(I)V" signature.
		/// </summary>
		static Delegate GetSetBottomPadding_IHandler ()
		{
			if (cb_setBottomPadding_I == null)
				cb_setBottomPadding_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBottomPadding_I);
			return cb_setBottomPadding_I;
		}

		/// <summary>
		/// The padding arrives as a plain value and needs no conversion or cleanup.
		/// </summary>
		static void n_SetBottomPadding_I (IntPtr jnienv, IntPtr native__this, int padding)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBottomPadding (padding);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for SetInAppMessageVisibility.
		/// </summary>
		static Delegate cb_setInAppMessageVisibility_Lio_intercom_android_sdk_Intercom_Visibility_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate carrying the Visibility enum reference.
		/// </summary>
		static Delegate GetSetInAppMessageVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler ()
		{
			if (cb_setInAppMessageVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ == null)
				cb_setInAppMessageVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetInAppMessageVisibility_Lio_intercom_android_sdk_Intercom_Visibility_);
			return cb_setInAppMessageVisibility_Lio_intercom_android_sdk_Intercom_Visibility_;
		}

		/// <summary>
		/// native_visibility is the Java enum constant passed in.
		/// </summary>
		static void n_SetInAppMessageVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ (IntPtr jnienv, IntPtr native__this, IntPtr native_visibility)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Maps the constant to the managed Visibility peer, borrowing the reference.
			global::Binding.Intercom.Android.Intercom.Visibility visibility = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.Visibility> (native_visibility, JniHandleOwnership.DoNotTransfer);
			__this.SetInAppMessageVisibility (visibility);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for SetLauncherVisibility.
		/// </summary>
		static Delegate cb_setLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate carrying the Visibility enum reference.
		/// </summary>
		static Delegate GetSetLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler ()
		{
			if (cb_setLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ == null)
				cb_setLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_);
			return cb_setLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_;
		}

		/// <summary>
		/// Same enum marshalling as the in-app message visibility callback.
		/// </summary>
		static void n_SetLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ (IntPtr jnienv, IntPtr native__this, IntPtr native_visibility)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed enum reference, mapped to its managed Visibility peer.
			global::Binding.Intercom.Android.Intercom.Visibility visibility = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom.Visibility> (native_visibility, JniHandleOwnership.DoNotTransfer);
			__this.SetLauncherVisibility (visibility);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for SetUserHash.
		/// </summary>
		static Delegate cb_setUserHash_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate carrying the hash string.
		/// </summary>
		static Delegate GetSetUserHash_Ljava_lang_String_Handler ()
		{
			if (cb_setUserHash_Ljava_lang_String_ == null)
				cb_setUserHash_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUserHash_Ljava_lang_String_);
			return cb_setUserHash_Ljava_lang_String_;
		}

		/// <summary>
		/// native_hash is the Java string argument.
		/// </summary>
		static void n_SetUserHash_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hash)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts it to a managed string without taking over the reference.
			string hash = JNIEnv.GetString (native_hash, JniHandleOwnership.DoNotTransfer);
			__this.SetUserHash (hash);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector delegate for UpdateUser.
		/// </summary>
		static Delegate cb_updateUser_Lio_intercom_android_sdk_UserAttributes_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate carrying the UserAttributes reference.
		/// </summary>
		static Delegate GetUpdateUser_Lio_intercom_android_sdk_UserAttributes_Handler ()
		{
			if (cb_updateUser_Lio_intercom_android_sdk_UserAttributes_ == null)
				cb_updateUser_Lio_intercom_android_sdk_UserAttributes_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateUser_Lio_intercom_android_sdk_UserAttributes_);
			return cb_updateUser_Lio_intercom_android_sdk_UserAttributes_;
		}

		/// <summary>
		/// native_userAttributes is the Java argument, owned by the JNI frame.
		/// </summary>
		static void n_UpdateUser_Lio_intercom_android_sdk_UserAttributes_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userAttributes)
		{
			global::Binding.Intercom.Android.Intercom __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Intercom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Maps it to the managed UserAttributes peer, borrowing the reference.
			global::Binding.Intercom.Android.UserAttributes userAttributes = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes> (native_userAttributes, JniHandleOwnership.DoNotTransfer);
			__this.UpdateUser (userAttributes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Weak reference to the one listener implementor that backs UnreadConversationCountEvent.
		/// It lets later adds and removes find that implementor without this object keeping it
		/// alive.
		/// </summary>
		WeakReference weak_implementor_AddUnreadConversationCountListener;
		public event EventHandler<UnreadConversationCountEventArgs> UnreadConversationCountEvent {
			add {
				// If a live implementor exists, the handler is added to it. Otherwise a new one is
				// made with CreateIUnreadConversationCountListenerImplementor, registered once
				// through AddUnreadConversationCountListener and remembered in the weak reference.
				global::Java.Interop.EventHelper.AddEventHandler<global::Binding.Intercom.Android.IUnreadConversationCountListener, global::Binding.Intercom.Android.IUnreadConversationCountListenerImplementor> (
						ref weak_implementor_AddUnreadConversationCountListener,
						CreateIUnreadConversationCountListenerImplementor,
						AddUnreadConversationCountListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the handler from the implementor. When __IsEmpty reports no handlers
				// left, the implementor is unregistered through
				// RemoveUnreadConversationCountListener, so Java stops calling an empty listener.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Binding.Intercom.Android.IUnreadConversationCountListener, global::Binding.Intercom.Android.IUnreadConversationCountListenerImplementor> (
						ref weak_implementor_AddUnreadConversationCountListener,
						global::Binding.Intercom.Android.IUnreadConversationCountListenerImplementor.__IsEmpty,
						__v => RemoveUnreadConversationCountListener (__v),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Member table for the Java class io/intercom/android/sdk/Intercom and this managed type.
		/// Every static call, static field read and constructor step in the outer class resolves
		/// through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/Intercom", typeof (Intercom));
	}
}
