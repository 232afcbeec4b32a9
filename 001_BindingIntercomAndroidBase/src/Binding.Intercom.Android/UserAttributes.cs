using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Binding.Intercom.Android {
	
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/UserAttributes", DoNotGenerateAcw=true)]
	public class UserAttributes : global::Java.Lang.Object {
		
		static Delegate cb_isEmpty;
		#pragma warning disable 0169
		static Delegate GetIsEmptyHandler ()
		{
			if (cb_isEmpty == null)
				cb_isEmpty = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEmpty);
			return cb_isEmpty;
		}
		
		static bool n_IsEmpty (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.UserAttributes __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEmpty;
		}
		#pragma warning restore 0169
		
		public virtual unsafe bool IsEmpty {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes']/method[@name='isEmpty' and count(parameter)=0]"
			[Register ("isEmpty", "()Z", "GetIsEmptyHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isEmpty.()Z", this, null);
			}
		}
		
		static Delegate cb_toMap;
		#pragma warning disable 0169
		static Delegate GetToMapHandler ()
		{
			if (cb_toMap == null)
				cb_toMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToMap);
			return cb_toMap;
		}
		
		static IntPtr n_ToMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.UserAttributes __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.ToMap ());
		}
		#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes']/method[@name='toMap' and count(parameter)=0]"
		[Register ("toMap", "()Ljava/util/Map;", "GetToMapHandler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> ToMap ()
		{
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("toMap.()Ljava/util/Map;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/UserAttributes", typeof (UserAttributes));
		internal static IntPtr class_ref {
			get {
				return UserAttributes._members.JniPeerType.PeerReference.Handle;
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
		
		protected UserAttributes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']"
		[global::Android.Runtime.Register ("io/intercom/android/sdk/UserAttributes$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/constructor[@name='UserAttributes.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;
				
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lio/intercom/android/sdk/UserAttributes;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes Build ()
			{
				return global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes> (_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lio/intercom/android/sdk/UserAttributes;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withCompany' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.Company']]"
			[Register ("withCompany", "(Lio/intercom/android/sdk/Company;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithCompany (global::Binding.Intercom.Android.Company p0)
			{
				const string __id = "withCompany.(Lio/intercom/android/sdk/Company;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				GC.KeepAlive (p0);
				return __result;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withCustomAttribute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
			[Register ("withCustomAttribute", "(Ljava/lang/String;Ljava/lang/Object;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithCustomAttribute (string p0, global::Java.Lang.Object p1)
			{
				const string __id = "withCustomAttribute.(Ljava/lang/String;Ljava/lang/Object;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
				return __result;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withCustomAttributes' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
			[Register ("withCustomAttributes", "(Ljava/util/Map;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithCustomAttributes (global::System.Collections.Generic.IDictionary<string, object> p0)
			{
				const string __id = "withCustomAttributes.(Ljava/util/Map;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, object>.ToLocalJniHandle (p0);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
				return __result;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withEmail' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withEmail", "(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithEmail (string p0)
			{
				const string __id = "withEmail.(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __result;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withLanguageOverride' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withLanguageOverride", "(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithLanguageOverride (string p0)
			{
				const string __id = "withLanguageOverride.(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __result;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withName", "(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithName (string p0)
			{
				const string __id = "withName.(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __result;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withPhone' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withPhone", "(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithPhone (string p0)
			{
				const string __id = "withPhone.(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __result;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withSignedUpAt' and count(parameter)=1 and parameter[1][@type='java.lang.Long']]"
			[Register ("withSignedUpAt", "(Ljava/lang/Long;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithSignedUpAt (global::Java.Lang.Long p0)
			{
				const string __id = "withSignedUpAt.(Ljava/lang/Long;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				GC.KeepAlive (p0);
				return __result;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withSignedUpAt' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
			[Register ("withSignedUpAt", "(Ljava/util/Date;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithSignedUpAt (global::Java.Util.Date p0)
			{
				const string __id = "withSignedUpAt.(Ljava/util/Date;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				GC.KeepAlive (p0);
				return __result;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withUnsubscribedFromEmails' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("withUnsubscribedFromEmails", "(Ljava/lang/Boolean;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithUnsubscribedFromEmails (global::Java.Lang.Boolean p0)
			{
				const string __id = "withUnsubscribedFromEmails.(Ljava/lang/Boolean;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				GC.KeepAlive (p0);
				return __result;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/class[@name='UserAttributes.Builder']/method[@name='withUserId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withUserId", "(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;", "")]
			public unsafe global::Binding.Intercom.Android.UserAttributes.Builder WithUserId (string p0)
			{
				const string __id = "withUserId.(Ljava/lang/String;)Lio/intercom/android/sdk/UserAttributes$Builder;";
				
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					global::Binding.Intercom.Android.UserAttributes.Builder __result = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.UserAttributes.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
					return __result;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/UserAttributes$Builder", typeof (Builder));
			internal static IntPtr class_ref {
				get {
					return Builder._members.JniPeerType.PeerReference.Handle;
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
			
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
