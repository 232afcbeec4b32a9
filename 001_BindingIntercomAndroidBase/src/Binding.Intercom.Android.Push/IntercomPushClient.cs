using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Binding.Intercom.Android.Push {
	
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='IntercomPushClient']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/push/IntercomPushClient", DoNotGenerateAcw=true)]
	public class IntercomPushClient : global::Java.Lang.Object {
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='IntercomPushClient']/constructor[@name='IntercomPushClient' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe IntercomPushClient () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		
		static Delegate cb_handlePush_Landroid_app_Application_Landroid_os_Bundle_;
		#pragma warning disable 0169
		static Delegate GetHandlePush_Landroid_app_Application_Landroid_os_Bundle_Handler ()
		{
			if (cb_handlePush_Landroid_app_Application_Landroid_os_Bundle_ == null)
				cb_handlePush_Landroid_app_Application_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_HandlePush_Landroid_app_Application_Landroid_os_Bundle_);
			return cb_handlePush_Landroid_app_Application_Landroid_os_Bundle_;
		}
		
		static void n_HandlePush_Landroid_app_Application_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_application, IntPtr native_message)
		{
			global::Binding.Intercom.Android.Push.IntercomPushClient __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Push.IntercomPushClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Application application = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_application, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle message = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_message, JniHandleOwnership.DoNotTransfer);
			__this.HandlePush (application, message);
		}
		#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='IntercomPushClient']/method[@name='handlePush' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='android.os.Bundle']]"
		[Register ("handlePush", "(Landroid/app/Application;Landroid/os/Bundle;)V", "GetHandlePush_Landroid_app_Application_Landroid_os_Bundle_Handler")]
		public virtual unsafe void HandlePush (global::Android.App.Application application, global::Android.OS.Bundle message)
		{
			const string __id = "handlePush.(Landroid/app/Application;Landroid/os/Bundle;)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
			__args [1] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (application);
			GC.KeepAlive (message);
		}
		
		static Delegate cb_handlePush_Landroid_app_Application_Ljava_util_Map_;
		#pragma warning disable 0169
		static Delegate GetHandlePush_Landroid_app_Application_Ljava_util_Map_Handler ()
		{
			if (cb_handlePush_Landroid_app_Application_Ljava_util_Map_ == null)
				cb_handlePush_Landroid_app_Application_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_HandlePush_Landroid_app_Application_Ljava_util_Map_);
			return cb_handlePush_Landroid_app_Application_Ljava_util_Map_;
		}
		
		static void n_HandlePush_Landroid_app_Application_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_application, IntPtr native_message)
		{
			global::Binding.Intercom.Android.Push.IntercomPushClient __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Push.IntercomPushClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Application application = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_application, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> message = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_message, JniHandleOwnership.DoNotTransfer);
			__this.HandlePush (application, message);
		}
		#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='IntercomPushClient']/method[@name='handlePush' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("handlePush", "(Landroid/app/Application;Ljava/util/Map;)V", "GetHandlePush_Landroid_app_Application_Ljava_util_Map_Handler")]
		public virtual unsafe void HandlePush (global::Android.App.Application application, global::System.Collections.Generic.IDictionary<string, string> message)
		{
			const string __id = "handlePush.(Landroid/app/Application;Ljava/util/Map;)V";
			
			IntPtr native_message = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				__args [1] = new JniArgumentValue (native_message);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
				GC.KeepAlive (application);
				GC.KeepAlive (message);
			}
		}
		
		static Delegate cb_isIntercomPush_Landroid_os_Bundle_;
		#pragma warning disable 0169
		static Delegate GetIsIntercomPush_Landroid_os_Bundle_Handler ()
		{
			if (cb_isIntercomPush_Landroid_os_Bundle_ == null)
				cb_isIntercomPush_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsIntercomPush_Landroid_os_Bundle_);
			return cb_isIntercomPush_Landroid_os_Bundle_;
		}
		
		static bool n_IsIntercomPush_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			global::Binding.Intercom.Android.Push.IntercomPushClient __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Push.IntercomPushClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle message = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_message, JniHandleOwnership.DoNotTransfer);
			return __this.IsIntercomPush (message);
		}
		#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='IntercomPushClient']/method[@name='isIntercomPush' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("isIntercomPush", "(Landroid/os/Bundle;)Z", "GetIsIntercomPush_Landroid_os_Bundle_Handler")]
		public virtual unsafe bool IsIntercomPush (global::Android.OS.Bundle message)
		{
			const string __id = "isIntercomPush.(Landroid/os/Bundle;)Z";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
			bool __result = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			GC.KeepAlive (message);
			return __result;
		}
		
		static Delegate cb_isIntercomPush_Ljava_util_Map_;
		#pragma warning disable 0169
		static Delegate GetIsIntercomPush_Ljava_util_Map_Handler ()
		{
			if (cb_isIntercomPush_Ljava_util_Map_ == null)
				cb_isIntercomPush_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsIntercomPush_Ljava_util_Map_);
			return cb_isIntercomPush_Ljava_util_Map_;
		}
		
		static bool n_IsIntercomPush_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			global::Binding.Intercom.Android.Push.IntercomPushClient __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Push.IntercomPushClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> message = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_message, JniHandleOwnership.DoNotTransfer);
			return __this.IsIntercomPush (message);
		}
		#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='IntercomPushClient']/method[@name='isIntercomPush' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("isIntercomPush", "(Ljava/util/Map;)Z", "GetIsIntercomPush_Ljava_util_Map_Handler")]
		public virtual unsafe bool IsIntercomPush (global::System.Collections.Generic.IDictionary<string, string> message)
		{
			const string __id = "isIntercomPush.(Ljava/util/Map;)Z";
			
			IntPtr native_message = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (message);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_message);
			bool __result = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			JNIEnv.DeleteLocalRef (native_message);
			GC.KeepAlive (message);
			return __result;
		}
		
		static Delegate cb_sendTokenToIntercom_Landroid_app_Application_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetSendTokenToIntercom_Landroid_app_Application_Ljava_lang_String_Handler ()
		{
			if (cb_sendTokenToIntercom_Landroid_app_Application_Ljava_lang_String_ == null)
				cb_sendTokenToIntercom_Landroid_app_Application_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendTokenToIntercom_Landroid_app_Application_Ljava_lang_String_);
			return cb_sendTokenToIntercom_Landroid_app_Application_Ljava_lang_String_;
		}
		
		static void n_SendTokenToIntercom_Landroid_app_Application_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_application, IntPtr native_token)
		{
			global::Binding.Intercom.Android.Push.IntercomPushClient __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Push.IntercomPushClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Application application = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_application, JniHandleOwnership.DoNotTransfer);
			string token = JNIEnv.GetString (native_token, JniHandleOwnership.DoNotTransfer);
			__this.SendTokenToIntercom (application, token);
		}
		#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='IntercomPushClient']/method[@name='sendTokenToIntercom' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String']]"
		[Register ("sendTokenToIntercom", "(Landroid/app/Application;Ljava/lang/String;)V", "GetSendTokenToIntercom_Landroid_app_Application_Ljava_lang_String_Handler")]
		public virtual unsafe void SendTokenToIntercom (global::Android.App.Application application, string token)
		{
			const string __id = "sendTokenToIntercom.(Landroid/app/Application;Ljava/lang/String;)V";
			
			IntPtr native_token = JNIEnv.NewString (token);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				__args [1] = new JniArgumentValue (native_token);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_token);
				GC.KeepAlive (application);
			}
		}
		
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/push/IntercomPushClient", typeof (IntercomPushClient));
		internal static IntPtr class_ref {
			get {
				return IntercomPushClient._members.JniPeerType.PeerReference.Handle;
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
		
		protected IntercomPushClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
