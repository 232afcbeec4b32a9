using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Binding.Intercom.Android {

	// Metadata.xml XPath interface reference: path="/api/package[@name='io.intercom.android.sdk']/interface[@name='UnreadConversationCountListener']"
	[Register ("io/intercom/android/sdk/UnreadConversationCountListener", "", "Binding.Intercom.Android.IUnreadConversationCountListenerInvoker")]
	public partial interface IUnreadConversationCountListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk']/interface[@name='UnreadConversationCountListener']/method[@name='onCountUpdate' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onCountUpdate", "(I)V", "GetOnCountUpdate_IHandler:Binding.Intercom.Android.IUnreadConversationCountListenerInvoker, Binding.Intercom.Android")]
		void OnCountUpdate (int p0);
	}

	[global::Android.Runtime.Register ("io/intercom/android/sdk/UnreadConversationCountListener", DoNotGenerateAcw=true)]
	internal partial class IUnreadConversationCountListenerInvoker : global::Java.Lang.Object, IUnreadConversationCountListener {
		IntPtr class_ref;

		public static IUnreadConversationCountListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IUnreadConversationCountListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "io.intercom.android.sdk.UnreadConversationCountListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IUnreadConversationCountListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onCountUpdate_I;
#pragma warning disable 0169
		static Delegate GetOnCountUpdate_IHandler ()
		{
			if (cb_onCountUpdate_I == null)
				cb_onCountUpdate_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnCountUpdate_I);
			return cb_onCountUpdate_I;
		}

		static void n_OnCountUpdate_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Binding.Intercom.Android.IUnreadConversationCountListener __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.IUnreadConversationCountListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCountUpdate (p0);
		}
#pragma warning restore 0169

		IntPtr id_onCountUpdate_I;
		public unsafe void OnCountUpdate (int p0)
		{
			if (id_onCountUpdate_I == IntPtr.Zero)
				id_onCountUpdate_I = JNIEnv.GetMethodID (class_ref, "onCountUpdate", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onCountUpdate_I, __args);
		}

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal static readonly JniPeerMembers _members = new JniPeerMembers ("io/intercom/android/sdk/UnreadConversationCountListener", typeof (IUnreadConversationCountListenerInvoker));
	}

	// event args for io.intercom.android.sdk.UnreadConversationCountListener.onCountUpdate
	public partial class UnreadConversationCountEventArgs : global::System.EventArgs {

		public UnreadConversationCountEventArgs (int p0)
		{
			this.p0 = p0;
		}

		int p0;
		public int P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/io/intercom/android/sdk/UnreadConversationCountListenerImplementor")]
	internal sealed partial class IUnreadConversationCountListenerImplementor : global::Java.Lang.Object, IUnreadConversationCountListener {

		object sender;

		public unsafe IUnreadConversationCountListenerImplementor (object sender)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			var h = JniPeerMembers.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (h.Handle, JniHandleOwnership.TransferLocalRef);
			JniPeerMembers.InstanceMethods.FinishCreateInstance (__id, this, null);
			this.sender = sender;
		}

#pragma warning disable 0649
		public EventHandler<UnreadConversationCountEventArgs> Handler;
#pragma warning restore 0649

		public void OnCountUpdate (int p0)
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new UnreadConversationCountEventArgs (p0));
		}

		internal static bool __IsEmpty (IUnreadConversationCountListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
