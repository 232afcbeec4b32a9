using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Binding.Intercom.Android.Identity {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='Registration']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/identity/Registration", DoNotGenerateAcw=true)]
	public class Registration : global::Java.Lang.Object {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/identity/Registration", typeof (Registration));
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Registration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='Registration']/constructor[@name='Registration' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Registration () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='Registration']/method[@name='create' and count(parameter)=0]"
		[Register ("create", "()Lio/intercom/android/sdk/identity/Registration;", "")]
		public static unsafe global::Binding.Intercom.Android.Identity.Registration Create ()
		{
			const string __id = "create.()Lio/intercom/android/sdk/identity/Registration;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_withEmail_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetWithEmail_Ljava_lang_String_Handler ()
		{
			if (cb_withEmail_Ljava_lang_String_ == null)
				cb_withEmail_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithEmail_Ljava_lang_String_);
			return cb_withEmail_Ljava_lang_String_;
		}

		static IntPtr n_WithEmail_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.Registration __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithEmail (p0));
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='Registration']/method[@name='withEmail' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("withEmail", "(Ljava/lang/String;)Lio/intercom/android/sdk/identity/Registration;", "GetWithEmail_Ljava_lang_String_Handler")]
		public virtual unsafe global::Binding.Intercom.Android.Identity.Registration WithEmail (string p0)
		{
			const string __id = "withEmail.(Ljava/lang/String;)Lio/intercom/android/sdk/identity/Registration;";

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_withUserAttributes_Lio_intercom_android_sdk_UserAttributes_;
		#pragma warning disable 0169
		static Delegate GetWithUserAttributes_Lio_intercom_android_sdk_UserAttributes_Handler ()
		{
			if (cb_withUserAttributes_Lio_intercom_android_sdk_UserAttributes_ == null)
				cb_withUserAttributes_Lio_intercom_android_sdk_UserAttributes_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUserAttributes_Lio_intercom_android_sdk_UserAttributes_);
			return cb_withUserAttributes_Lio_intercom_android_sdk_UserAttributes_;
		}

		static IntPtr n_WithUserAttributes_Lio_intercom_android_sdk_UserAttributes_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.Registration __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Binding.Intercom.Android.UserAttributes p0 = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithUserAttributes (p0));
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='Registration']/method[@name='withUserAttributes' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.UserAttributes']]"
		[Register ("withUserAttributes", "(Lio/intercom/android/sdk/UserAttributes;)Lio/intercom/android/sdk/identity/Registration;", "GetWithUserAttributes_Lio_intercom_android_sdk_UserAttributes_Handler")]
		public virtual unsafe global::Binding.Intercom.Android.Identity.Registration WithUserAttributes (global::Binding.Intercom.Android.UserAttributes p0)
		{
			const string __id = "withUserAttributes.(Lio/intercom/android/sdk/UserAttributes;)Lio/intercom/android/sdk/identity/Registration;";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			global::Binding.Intercom.Android.Identity.Registration __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (p0);
			return __result;
		}

		static Delegate cb_withUserId_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetWithUserId_Ljava_lang_String_Handler ()
		{
			if (cb_withUserId_Ljava_lang_String_ == null)
				cb_withUserId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUserId_Ljava_lang_String_);
			return cb_withUserId_Ljava_lang_String_;
		}

		static IntPtr n_WithUserId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.Registration __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithUserId (p0));
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='Registration']/method[@name='withUserId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("withUserId", "(Ljava/lang/String;)Lio/intercom/android/sdk/identity/Registration;", "GetWithUserId_Ljava_lang_String_Handler")]
		public virtual unsafe global::Binding.Intercom.Android.Identity.Registration WithUserId (string p0)
		{
			const string __id = "withUserId.(Ljava/lang/String;)Lio/intercom/android/sdk/identity/Registration;";

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
