/*
 * Wraps an existing Java object of class io/intercom/android/sdk/Intercom so that managed code can
 * call its instance methods over JNI. Each override packs its arguments into a stack-allocated
 * JniArgumentValue array. It then has the shared static _members table invoke the Java method
 * named by a "name.signature" key on this instance. String and dictionary arguments become JNI
 * local references, which are deleted in finally blocks after the call. Object arguments pass
 * their existing Handle, or IntPtr.Zero for null, and GC.KeepAlive holds them reachable until the
 * Java call has returned.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Binding.Intercom.Android {
	/// <summary>
	/// DoNotGenerateAcw = true binds this type to the existing Java class instead of having a new
	/// Java callable wrapper emitted for it.
	/// </summary>
	[global::Android.Runtime.Register ("io/intercom/android/sdk/Intercom", DoNotGenerateAcw = true)]
	internal class IntercomInvoker : Intercom {
		/// <summary>
		/// The only constructor takes a handle that already exists, so an invoker wraps a Java
		/// object and never creates one; the base constructor handles the reference according to
		/// transfer.
		/// </summary>
		public IntercomInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Every method below resolves through this static table, so calls target the Java class
		/// bound in _members.
		/// </summary>
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The managed peer type recorded in _members is IntercomInvoker itself, as set when the
		/// table is built.
		/// </summary>
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public override unsafe int UnreadConversationCount {
			[Register ("getUnreadConversationCount", "()I", "GetGetUnreadConversationCountHandler")]
			get {
				// The "()I" signature means a Java method with no parameters that returns int.
				// That is why the argument pointer is null and the Int32 invoke variant is used.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getUnreadConversationCount.()I", this, null);
			}
		}

		[Register ("addUnreadConversationCountListener", "(Lio/intercom/android/sdk/UnreadConversationCountListener;)V", "GetAddUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_Handler")]
		public override unsafe void AddUnreadConversationCountListener (IUnreadConversationCountListener listener)
		{
			// The buffer is sized to the Java parameter count (one here) and lives only in this
			// stack frame, so it needs no freeing.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The listener is an interface, so it is cast to Java.Lang.Object to reach its JNI
			// handle; an implementation that is not a Java.Lang.Object makes this cast throw. A
			// null listener reaches Java as null.
			__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("addUnreadConversationCountListener.(Lio/intercom/android/sdk/UnreadConversationCountListener;)V", this, __args);
			// Keeps the listener reachable until the Java call returns, so its handle cannot be
			// collected while Java is still using it.
			GC.KeepAlive (listener);
		}

		[global::System.Obsolete ("deprecated")]
		[Register ("displayConversationsList", "()V", "GetDisplayConversationsListHandler")]
		public override unsafe void DisplayConversationsList ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("displayConversationsList.()V", this, null);
		}

		[Register ("displayHelpCenter", "()V", "GetDisplayHelpCenterHandler")]
		public override unsafe void DisplayHelpCenter ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("displayHelpCenter.()V", this, null);
		}

		[Register ("displayMessageComposer", "()V", "GetDisplayMessageComposerHandler")]
		public override unsafe void DisplayMessageComposer ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("displayMessageComposer.()V", this, null);
		}

		[Register ("displayMessageComposer", "(Ljava/lang/String;)V", "GetDisplayMessageComposer_Ljava_lang_String_Handler")]
		public override unsafe void DisplayMessageComposer (string p0)
		{
			// NewString creates a JNI local reference to a Java string copy of p0, which must be
			// released explicitly.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("displayMessageComposer.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs even when the Java call throws, so repeated calls do not fill the thread's
				// local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("displayMessenger", "()V", "GetDisplayMessengerHandler")]
		public override unsafe void DisplayMessenger ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("displayMessenger.()V", this, null);
		}

		[Register ("handlePushMessage", "()V", "GetHandlePushMessageHandler")]
		public override unsafe void HandlePushMessage ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("handlePushMessage.()V", this, null);
		}

		[Register ("handlePushMessage", "(Landroid/app/TaskStackBuilder;)V", "GetHandlePushMessage_Landroid_app_TaskStackBuilder_Handler")]
		public override unsafe void HandlePushMessage (global::Android.App.TaskStackBuilder stackBuilder)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// TaskStackBuilder is already a Java object wrapper, so its handle is passed directly,
			// with null mapped to IntPtr.Zero.
			__args [0] = new JniArgumentValue (stackBuilder == null ? IntPtr.Zero : ((global::Java.Lang.Object) stackBuilder).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("handlePushMessage.(Landroid/app/TaskStackBuilder;)V", this, __args);
			GC.KeepAlive (stackBuilder);
		}

		[Register ("hideMessenger", "()V", "GetHideMessengerHandler")]
		public override unsafe void HideMessenger ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("hideMessenger.()V", this, null);
		}

		[Register ("logEvent", "(Ljava/lang/String;)V", "GetLogEvent_Ljava_lang_String_Handler")]
		public override unsafe void LogEvent (string eventName)
		{
			// The same local-reference pattern as the string overload of DisplayMessageComposer:
			// create, pass, then delete in finally.
			IntPtr native_eventName = JNIEnv.NewString (eventName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_eventName);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("logEvent.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_eventName);
			}
		}

		[Register ("logEvent", "(Ljava/lang/String;Ljava/util/Map;)V", "GetLogEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public override unsafe void LogEvent (string eventName, global::System.Collections.Generic.IDictionary<string, object> metadata)
		{
			IntPtr native_eventName = JNIEnv.NewString (eventName);
			// Converts the managed dictionary into a Java java.util.Map local reference, matching
			// the Ljava/util/Map; part of the signature.
			IntPtr native_metadata = global::Android.Runtime.JavaDictionary<string, object>.ToLocalJniHandle (metadata);
			try {
				// There are two slots because the Java signature has two parameters, and they are
				// filled in declaration order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_eventName);
				__args [1] = new JniArgumentValue (native_metadata);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("logEvent.(Ljava/lang/String;Ljava/util/Map;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_eventName);
				// Both local references are released in finally, and KeepAlive there also covers
				// metadata when the invoke throws.
				JNIEnv.DeleteLocalRef (native_metadata);
				GC.KeepAlive (metadata);
			}
		}

		[Register ("logout", "()V", "GetLogoutHandler")]
		public override unsafe void Logout ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("logout.()V", this, null);
		}

		[Register ("registerIdentifiedUser", "(Lio/intercom/android/sdk/identity/Registration;)V", "GetRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public override unsafe void RegisterIdentifiedUser (Binding.Intercom.Android.Identity.Registration registration)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Registration is a concrete Java.Lang.Object subclass, so Handle is read without the
			// interface cast the listener methods need.
			__args [0] = new JniArgumentValue (registration == null ? IntPtr.Zero : registration.Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("registerIdentifiedUser.(Lio/intercom/android/sdk/identity/Registration;)V", this, __args);
			GC.KeepAlive (registration);
		}

		[Register ("registerUnidentifiedUser", "()V", "GetRegisterUnidentifiedUserHandler")]
		public override unsafe void RegisterUnidentifiedUser ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("registerUnidentifiedUser.()V", this, null);
		}

		[Register ("removeUnreadConversationCountListener", "(Lio/intercom/android/sdk/UnreadConversationCountListener;)V", "GetRemoveUnreadConversationCountListener_Lio_intercom_android_sdk_UnreadConversationCountListener_Handler")]
		public override unsafe void RemoveUnreadConversationCountListener (IUnreadConversationCountListener listener)
		{
			// Mirrors AddUnreadConversationCountListener. The same managed listener instance
			// yields the handle that Java compares against its registered listeners.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("removeUnreadConversationCountListener.(Lio/intercom/android/sdk/UnreadConversationCountListener;)V", this, __args);
			GC.KeepAlive (listener);
		}

		[global::System.Obsolete ("deprecated")]
		[Register ("reset", "()V", "GetResetHandler")]
		public override unsafe void Reset ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("reset.()V", this, null);
		}

		[Register ("setBottomPadding", "(I)V", "GetSetBottomPadding_IHandler")]
		public override unsafe void SetBottomPadding (int padding)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A Java int goes by value inside the argument slot, so there is no reference to
			// release and no finally block.
			__args [0] = new JniArgumentValue (padding);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setBottomPadding.(I)V", this, __args);
		}

		[Register ("setInAppMessageVisibility", "(Lio/intercom/android/sdk/Intercom$Visibility;)V", "GetSetInAppMessageVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler")]
		public override unsafe void SetInAppMessageVisibility (Intercom.Visibility visibility)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Visibility is passed as a Java object reference, not a numeric enum, so it is
			// converted through its Handle like any other peer.
			__args [0] = new JniArgumentValue (visibility == null ? IntPtr.Zero : ((global::Java.Lang.Object) visibility).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setInAppMessageVisibility.(Lio/intercom/android/sdk/Intercom$Visibility;)V", this, __args);
			GC.KeepAlive (visibility);
		}

		[Register ("setLauncherVisibility", "(Lio/intercom/android/sdk/Intercom$Visibility;)V", "GetSetLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler")]
		public override unsafe void SetLauncherVisibility (Intercom.Visibility visibility)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (visibility == null ? IntPtr.Zero : ((global::Java.Lang.Object) visibility).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setLauncherVisibility.(Lio/intercom/android/sdk/Intercom$Visibility;)V", this, __args);
			GC.KeepAlive (visibility);
		}

		[Register ("setUserHash", "(Ljava/lang/String;)V", "GetSetUserHash_Ljava_lang_String_Handler")]
		public override unsafe void SetUserHash (string hash)
		{
			// The hash string follows the same lifetime rule as the other string arguments: its
			// local reference exists only for this call.
			IntPtr native_hash = JNIEnv.NewString (hash);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_hash);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setUserHash.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_hash);
			}
		}

		[Register ("updateUser", "(Lio/intercom/android/sdk/UserAttributes;)V", "GetUpdateUser_Lio_intercom_android_sdk_UserAttributes_Handler")]
		public override unsafe void UpdateUser (UserAttributes userAttributes)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null userAttributes is passed to Java as a null reference, and any check for it is
			// left to the Java method.
			__args [0] = new JniArgumentValue (userAttributes == null ? IntPtr.Zero : userAttributes.Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("updateUser.(Lio/intercom/android/sdk/UserAttributes;)V", this, __args);
			GC.KeepAlive (userAttributes);
		}

		/// <summary>
		/// This is built once per type from the Java class path, and all IntercomInvoker instances
		/// share it, so no method needs its own lookup state.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("io/intercom/android/sdk/Intercom", typeof (IntercomInvoker));
	}
}
