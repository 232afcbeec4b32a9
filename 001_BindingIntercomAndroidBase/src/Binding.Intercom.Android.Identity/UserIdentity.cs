/*
 * Exposes a Java user-identity object to C# as a managed peer, and lets Java call back into C#
 * overrides of its members. Each managed property or method forwards through the shared static
 * _members table to the Java method named by its JNI signature string. Along the way it converts
 * Java strings, maps and object handles to and from managed values, and releases the local
 * references it creates. For each member, a lazily cached static delegate wraps a static n_
 * method, and the Register attribute names the handler that supplies it. Java can then reach the
 * managed member, so a C# subclass override answers Java calls. A Java instance must be bound to
 * the peer, by one of the two constructors, before any instance member is used, since every
 * instance call passes this object's handle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Binding.Intercom.Android.Identity {
	/// <java-name>
	/// io/intercom/android/sdk/identity/UserIdentity
	/// </java-name>
	[global::Android.Runtime.RegisterAttribute ("io/intercom/android/sdk/identity/UserIdentity", DoNotGenerateAcw=true)]
	public class UserIdentity : global::Java.Lang.Object {

		/// <summary>
		/// Used when the runtime wraps an existing Java object. transfer says whether this peer
		/// takes over javaReference or leaves it owned by the caller.
		/// </summary>
		protected UserIdentity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object from an Android Context. Passing IntPtr.Zero to the base
		/// leaves the peer unbound, so the body below can create and attach the Java side itself.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe UserIdentity (global::Android.Content.Context? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when Java created the object first and the runtime is
			// activating its managed peer. Creating a second Java object at that point would
			// detach this peer from the one Java holds.
			if (Handle != IntPtr.Zero)
				return;

			// The argument block lives on the stack for this call only, so it must not be kept
			// past the constructor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent as a null Java reference (IntPtr.Zero) rather than rejected
			// here; the Java constructor decides what null means.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Passing GetType() instead of the declared type lets a C# subclass create an instance
			// of its own Java class, so the native methods registered for that subclass are
			// reached.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
			// The peer takes ownership of the returned local reference. SetHandle sits between the
			// start and finish calls so the peer is already bound when FinishCreateInstance
			// completes creation, and both calls must use the same signature.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			// Keeps the managed Context wrapper reachable until the Java constructor has returned,
			// so the handle read when building the argument is not released during the call.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// <para>Returns Anonymous ID instance.</para>
		/// </summary>
		/// <java-name>
		/// getAnonymousId
		/// </java-name>
		public unsafe virtual string AnonymousId {
			// The getter calls the Java string method and copies the result into a managed string.
			// TransferLocalRef tells GetString to release the local reference returned by the
			// call.
			[global::Android.Runtime.Register ("getAnonymousId", "()Ljava/lang/String;", "GetGetAnonymousIdHandler")]
			get {
				try {
					// The signature string "name.(args)return" picks the Java method, and the
					// virtual invoke dispatches to any Java override. If Java returns null the
					// result is null; the ! only suppresses the nullable warning.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getAnonymousId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached callback delegate for getAnonymousId; it stays null until the runtime first asks
		/// the handler for it.
		/// </summary>
		static Delegate? cb_getAnonymousId;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the getter. It hands the runtime the delegate to
		/// register as the native implementation when a Java class derived from this one is set up
		/// for a C# subclass.
		/// </summary>
		static Delegate GetGetAnonymousIdHandler ()
		{
			// The delegate is built once and reused. JNINativeWrapper.CreateDelegate wraps
			// n_GetAnonymousId so managed exceptions are dealt with at the JNI boundary instead of
			// unwinding through Java frames.
			if (cb_getAnonymousId == null)
				cb_getAnonymousId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAnonymousId);
			return cb_getAnonymousId;
		}

		/// <summary>
		/// Entry point from Java. It receives the JNI environment and the Java object reference,
		/// finds the managed peer, and reads the virtual property, so a C# override supplies the
		/// value.
		/// </summary>
		static IntPtr n_GetAnonymousId (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the Java caller and must not be freed
			// here. The ! assumes a managed peer exists for that Java object.
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local Java string reference built from the managed value, which Java
			// takes over on return; a null value becomes a null reference.
			return JNIEnv.NewString (__this.AnonymousId);
		}
#pragma warning restore 0169

		/// <java-name>
		/// getData
		/// </java-name>
		public unsafe virtual string Data {
			// Reads getData through JNI and copies the Java string into a managed string; the
			// call's local reference is released once copied.
			[global::Android.Runtime.Register ("getData", "()Ljava/lang/String;", "GetGetDataHandler")]
			get {
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getData.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazily filled cache for the getData callback delegate.
		/// </summary>
		static Delegate? cb_getData;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the getData callback when native methods are registered for a Java subclass;
		/// later calls return the cached instance.
		/// </summary>
		static Delegate GetGetDataHandler ()
		{
			if (cb_getData == null)
				cb_getData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetData);
			return cb_getData;
		}

		/// <summary>
		/// Java-to-managed path for getData: resolves the peer without taking ownership, reads Data
		/// (a C# override if one exists), and returns a fresh Java string.
		/// </summary>
		static IntPtr n_GetData (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Data);
		}
#pragma warning restore 0169

		/// <java-name>
		/// getEmail
		/// </java-name>
		public unsafe virtual string Email {
			// Reads getEmail through JNI; a null Java string comes back as null, just as for the
			// other string getters.
			[global::Android.Runtime.Register ("getEmail", "()Ljava/lang/String;", "GetGetEmailHandler")]
			get {
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getEmail.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getEmail callback delegate, created on first request.
		/// </summary>
		static Delegate? cb_getEmail;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getEmail callback once and returns the same delegate on every later request.
		/// </summary>
		static Delegate GetGetEmailHandler ()
		{
			if (cb_getEmail == null)
				cb_getEmail = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEmail);
			return cb_getEmail;
		}

		/// <summary>
		/// Lets Java read Email from a C# override; the managed string is turned into a new local
		/// Java string for the caller.
		/// </summary>
		static IntPtr n_GetEmail (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Email);
		}
#pragma warning restore 0169

		/// <java-name>
		/// getFingerprint
		/// </java-name>
		public unsafe virtual string Fingerprint {
			// Reads getFingerprint through JNI and converts the returned Java string, releasing
			// the local reference.
			[global::Android.Runtime.Register ("getFingerprint", "()Ljava/lang/String;", "GetGetFingerprintHandler")]
			get {
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getFingerprint.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getFingerprint callback delegate.
		/// </summary>
		static Delegate? cb_getFingerprint;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached getFingerprint callback, creating it on first use.
		/// </summary>
		static Delegate GetGetFingerprintHandler ()
		{
			if (cb_getFingerprint == null)
				cb_getFingerprint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFingerprint);
			return cb_getFingerprint;
		}

		/// <summary>
		/// Java-to-managed path for getFingerprint; the caller's object reference is borrowed, not
		/// owned.
		/// </summary>
		static IntPtr n_GetFingerprint (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Fingerprint);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Indicates if the user has an Intercom ID.</para>
		/// </summary>
		/// <java-name>
		/// hasIntercomId
		/// </java-name>
		public unsafe virtual bool HasIntercomId {
			// A Java boolean comes back as a plain value, so unlike the string getters there is no
			// reference to release.
			[global::Android.Runtime.Register ("hasIntercomId", "()Z", "GetHasIntercomIdHandler")]
			get {
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod ("hasIntercomId.()Z", this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the hasIntercomId callback delegate.
		/// </summary>
		static Delegate? cb_hasIntercomId;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type returns bool, matching the Java boolean result of hasIntercomId.
		/// </summary>
		static Delegate GetHasIntercomIdHandler ()
		{
			if (cb_hasIntercomId == null)
				cb_hasIntercomId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasIntercomId);
			return cb_hasIntercomId;
		}

		/// <summary>
		/// Returns the managed bool directly; JNI carries it to Java as a boolean without any
		/// conversion object.
		/// </summary>
		static bool n_HasIntercomId (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.HasIntercomId;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getHmac
		/// </java-name>
		public unsafe virtual string Hmac {
			// Reads getHmac through JNI; the returned Java string is copied to a managed string
			// and its local reference released.
			[global::Android.Runtime.Register ("getHmac", "()Ljava/lang/String;", "GetGetHmacHandler")]
			get {
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getHmac.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getHmac callback delegate.
		/// </summary>
		static Delegate? cb_getHmac;
#pragma warning disable 0169
		/// <summary>
		/// Creates the getHmac callback on first request and then reuses it.
		/// </summary>
		static Delegate GetGetHmacHandler ()
		{
			if (cb_getHmac == null)
				cb_getHmac = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHmac);
			return cb_getHmac;
		}

		/// <summary>
		/// Java-to-managed path for getHmac: reads Hmac from the peer and returns a new Java
		/// string, or a null reference for null.
		/// </summary>
		static IntPtr n_GetHmac (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Hmac);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Returns Intercom ID corresponding to the user.</para>
		/// </summary>
		/// <java-name>
		/// getIntercomId
		/// </java-name>
		public unsafe virtual string IntercomId {
			// Reads getIntercomId through JNI and converts the Java string result.
			[global::Android.Runtime.Register ("getIntercomId", "()Ljava/lang/String;", "GetGetIntercomIdHandler")]
			get {
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getIntercomId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getIntercomId callback delegate.
		/// </summary>
		static Delegate? cb_getIntercomId;
#pragma warning disable 0169
		/// <summary>
		/// Returns the getIntercomId callback, building it once.
		/// </summary>
		static Delegate GetGetIntercomIdHandler ()
		{
			if (cb_getIntercomId == null)
				cb_getIntercomId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIntercomId);
			return cb_getIntercomId;
		}

		/// <summary>
		/// Lets Java read IntercomId from a C# override via the managed peer of the calling object.
		/// </summary>
		static IntPtr n_GetIntercomId (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.IntercomId);
		}
#pragma warning restore 0169

		/// <java-name>
		/// isIdentified
		/// </java-name>
		public unsafe virtual bool IsIdentified {
			// Calls the Java boolean isIdentified; no references are created, so nothing is
			// released afterward.
			[global::Android.Runtime.Register ("isIdentified", "()Z", "GetIsIdentifiedHandler")]
			get {
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isIdentified.()Z", this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the isIdentified callback delegate.
		/// </summary>
		static Delegate? cb_isIdentified;
#pragma warning disable 0169
		/// <summary>
		/// Returns the isIdentified callback; its delegate type ends in bool for the Java boolean
		/// result.
		/// </summary>
		static Delegate GetIsIdentifiedHandler ()
		{
			if (cb_isIdentified == null)
				cb_isIdentified = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsIdentified);
			return cb_isIdentified;
		}

		/// <summary>
		/// Java-to-managed path for isIdentified; returns the peer's managed value directly.
		/// </summary>
		static bool n_IsIdentified (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsIdentified;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Indicates if the UserIdentity is currently in a soft reset state.</para>
		/// </summary>
		/// <java-name>
		/// isSoftReset
		/// </java-name>
		public unsafe virtual bool IsSoftReset {
			// Calls the Java boolean isSoftReset on this object.
			[global::Android.Runtime.Register ("isSoftReset", "()Z", "GetIsSoftResetHandler")]
			get {
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isSoftReset.()Z", this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the isSoftReset callback delegate.
		/// </summary>
		static Delegate? cb_isSoftReset;
#pragma warning disable 0169
		/// <summary>
		/// Creates the isSoftReset callback once and hands back the cached delegate afterward.
		/// </summary>
		static Delegate GetIsSoftResetHandler ()
		{
			if (cb_isSoftReset == null)
				cb_isSoftReset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSoftReset);
			return cb_isSoftReset;
		}

		/// <summary>
		/// Lets Java read IsSoftReset from a C# override of the property.
		/// </summary>
		static bool n_IsSoftReset (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSoftReset;
		}
#pragma warning restore 0169

		/// <java-name>
		/// isUnidentified
		/// </java-name>
		public unsafe virtual bool IsUnidentified {
			// Calls the Java boolean isUnidentified. It is a separate Java call from isIdentified,
			// so the two results are not derived from each other here.
			[global::Android.Runtime.Register ("isUnidentified", "()Z", "GetIsUnidentifiedHandler")]
			get {
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isUnidentified.()Z", this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the isUnidentified callback delegate.
		/// </summary>
		static Delegate? cb_isUnidentified;
#pragma warning disable 0169
		/// <summary>
		/// Returns the isUnidentified callback, building it on first request.
		/// </summary>
		static Delegate GetIsUnidentifiedHandler ()
		{
			if (cb_isUnidentified == null)
				cb_isUnidentified = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUnidentified);
			return cb_isUnidentified;
		}

		/// <summary>
		/// Java-to-managed path for isUnidentified; resolves the peer and returns its value.
		/// </summary>
		static bool n_IsUnidentified (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsUnidentified;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getSoftUserIdentityHmac
		/// </java-name>
		public unsafe virtual string SoftUserIdentityHmac {
			// Reads getSoftUserIdentityHmac through JNI and converts the Java string result.
			[global::Android.Runtime.Register ("getSoftUserIdentityHmac", "()Ljava/lang/String;", "GetGetSoftUserIdentityHmacHandler")]
			get {
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getSoftUserIdentityHmac.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getSoftUserIdentityHmac callback delegate.
		/// </summary>
		static Delegate? cb_getSoftUserIdentityHmac;
#pragma warning disable 0169
		/// <summary>
		/// Returns the getSoftUserIdentityHmac callback, creating it once.
		/// </summary>
		static Delegate GetGetSoftUserIdentityHmacHandler ()
		{
			if (cb_getSoftUserIdentityHmac == null)
				cb_getSoftUserIdentityHmac = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSoftUserIdentityHmac);
			return cb_getSoftUserIdentityHmac;
		}

		/// <summary>
		/// Lets Java read SoftUserIdentityHmac from a C# override; the value goes back as a new
		/// local Java string.
		/// </summary>
		static IntPtr n_GetSoftUserIdentityHmac (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SoftUserIdentityHmac);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Returns ID corresponding to the user.</para>
		/// </summary>
		/// <java-name>
		/// getUserId
		/// </java-name>
		public unsafe virtual string UserId {
			// Reads getUserId through JNI; as with the other string getters, a null Java value
			// stays null.
			[global::Android.Runtime.Register ("getUserId", "()Ljava/lang/String;", "GetGetUserIdHandler")]
			get {
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getUserId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getUserId callback delegate.
		/// </summary>
		static Delegate? cb_getUserId;
#pragma warning disable 0169
		/// <summary>
		/// Returns the getUserId callback, building it on first request.
		/// </summary>
		static Delegate GetGetUserIdHandler ()
		{
			if (cb_getUserId == null)
				cb_getUserId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUserId);
			return cb_getUserId;
		}

		/// <summary>
		/// Java-to-managed path for getUserId via the calling object's managed peer.
		/// </summary>
		static IntPtr n_GetUserId (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.UserId);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Returns whether the current UserIdentity can be registered as an identified user.</para>
		/// </summary>
		/// <java-name>
		/// canRegisterIdentifiedUser
		/// </java-name>
		[global::Android.Runtime.Register ("canRegisterIdentifiedUser", "(Lio/intercom/android/sdk/identity/Registration;)Z", "GetCanRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public unsafe virtual bool CanRegisterIdentifiedUser (global::Binding.Intercom.Android.Identity.Registration? p0)
		{
			// Passes one Registration object to the Java boolean method. The finally block runs
			// whether the call returns or throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Registration becomes a null Java reference; otherwise the peer's existing
				// handle is passed without a new reference being made.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("canRegisterIdentifiedUser.(Lio/intercom/android/sdk/identity/Registration;)Z", this, __args);
				return __rm;
			} finally {
				// Keeps the Registration wrapper reachable until the Java call has finished, so
				// its handle cannot be released by the garbage collector in the middle of the
				// call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cache for the canRegisterIdentifiedUser callback delegate.
		/// </summary>
		static Delegate? cb_canRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate takes a third IntPtr for the Registration argument in addition to the
		/// environment and the target object.
		/// </summary>
		static Delegate GetCanRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler ()
		{
			if (cb_canRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ == null)
				cb_canRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_CanRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_);
			return cb_canRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
		}

		/// <summary>
		/// Converts the Java Registration reference into its managed peer before calling the
		/// virtual method, so overrides receive a managed object.
		/// </summary>
		static bool n_CanRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// p0 is null when Java passed null, so an override has to accept a null Registration.
			global::Binding.Intercom.Android.Identity.Registration? p0 = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.CanRegisterIdentifiedUser (p0);
		}
#pragma warning restore 0169

		/// <java-name>
		/// canRegisterUnidentifiedUser
		/// </java-name>
		[global::Android.Runtime.Register ("canRegisterUnidentifiedUser", "()Z", "GetCanRegisterUnidentifiedUserHandler")]
		public unsafe virtual bool CanRegisterUnidentifiedUser ()
		{
			// Calls the Java boolean canRegisterUnidentifiedUser with no arguments.
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("canRegisterUnidentifiedUser.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cache for the canRegisterUnidentifiedUser callback delegate.
		/// </summary>
		static Delegate? cb_canRegisterUnidentifiedUser;
#pragma warning disable 0169
		/// <summary>
		/// Returns the canRegisterUnidentifiedUser callback, creating it once.
		/// </summary>
		static Delegate GetCanRegisterUnidentifiedUserHandler ()
		{
			if (cb_canRegisterUnidentifiedUser == null)
				cb_canRegisterUnidentifiedUser = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CanRegisterUnidentifiedUser);
			return cb_canRegisterUnidentifiedUser;
		}

		/// <summary>
		/// Lets Java invoke a C# override of CanRegisterUnidentifiedUser through the peer.
		/// </summary>
		static bool n_CanRegisterUnidentifiedUser (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CanRegisterUnidentifiedUser ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// hardReset
		/// </java-name>
		[global::Android.Runtime.Register ("hardReset", "()V", "GetHardResetHandler")]
		public unsafe virtual void HardReset ()
		{
			// Calls the Java void hardReset; any state change happens on the Java side.
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("hardReset.()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the hardReset callback delegate.
		/// </summary>
		static Delegate? cb_hardReset;
#pragma warning disable 0169
		/// <summary>
		/// hardReset returns nothing, so its callback is an Action rather than a Func.
		/// </summary>
		static Delegate GetHardResetHandler ()
		{
			if (cb_hardReset == null)
				cb_hardReset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HardReset);
			return cb_hardReset;
		}

		/// <summary>
		/// Java-to-managed path for hardReset: resolves the peer and runs its HardReset, which may
		/// be a C# override.
		/// </summary>
		static void n_HardReset (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.HardReset ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// identityExists
		/// </java-name>
		[global::Android.Runtime.Register ("identityExists", "()Z", "GetIdentityExistsHandler")]
		public unsafe virtual bool IdentityExists ()
		{
			// Calls the Java boolean identityExists with no arguments.
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("identityExists.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cache for the identityExists callback delegate.
		/// </summary>
		static Delegate? cb_identityExists;
#pragma warning disable 0169
		/// <summary>
		/// Returns the identityExists callback, building it on first request.
		/// </summary>
		static Delegate GetIdentityExistsHandler ()
		{
			if (cb_identityExists == null)
				cb_identityExists = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IdentityExists);
			return cb_identityExists;
		}

		/// <summary>
		/// Lets Java invoke a C# override of IdentityExists.
		/// </summary>
		static bool n_IdentityExists (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IdentityExists ();
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>check if an existing registration is the same user</para>
		/// </summary>
		/// <java-name>
		/// isSameUser
		/// </java-name>
		[global::Android.Runtime.Register ("isSameUser", "(Lio/intercom/android/sdk/identity/Registration;)Z", "GetIsSameUser_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public unsafe virtual bool IsSameUser (global::Binding.Intercom.Android.Identity.Registration? p0)
		{
			// Compares through Java: the Registration handle is passed in and the Java method
			// returns the boolean answer.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Registration is sent as a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isSameUser.(Lio/intercom/android/sdk/identity/Registration;)Z", this, __args);
				return __rm;
			} finally {
				// Keeps the Registration wrapper alive through the call, including when it throws.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cache for the isSameUser callback delegate.
		/// </summary>
		static Delegate? cb_isSameUser_Lio_intercom_android_sdk_identity_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the isSameUser callback; the extra IntPtr carries the Registration reference.
		/// </summary>
		static Delegate GetIsSameUser_Lio_intercom_android_sdk_identity_Registration_Handler ()
		{
			if (cb_isSameUser_Lio_intercom_android_sdk_identity_Registration_ == null)
				cb_isSameUser_Lio_intercom_android_sdk_identity_Registration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsSameUser_Lio_intercom_android_sdk_identity_Registration_);
			return cb_isSameUser_Lio_intercom_android_sdk_identity_Registration_;
		}

		/// <summary>
		/// Converts the incoming Java Registration to its managed peer, which may be null, before
		/// calling IsSameUser.
		/// </summary>
		static bool n_IsSameUser_Lio_intercom_android_sdk_identity_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Binding.Intercom.Android.Identity.Registration? p0 = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsSameUser (p0);
		}
#pragma warning restore 0169

		/// <java-name>
		/// registerIdentifiedUser
		/// </java-name>
		[global::Android.Runtime.Register ("registerIdentifiedUser", "(Lio/intercom/android/sdk/identity/Registration;)V", "GetRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public unsafe virtual void RegisterIdentifiedUser (global::Binding.Intercom.Android.Identity.Registration? p0)
		{
			// Passes the Registration to the Java void method; nothing is returned to check.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Registration becomes a null Java reference; the Java method decides how
				// to treat it.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("registerIdentifiedUser.(Lio/intercom/android/sdk/identity/Registration;)V", this, __args);
			} finally {
				// Holds the Registration wrapper reachable until registration on the Java side
				// returns.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cache for the registerIdentifiedUser callback delegate.
		/// </summary>
		static Delegate? cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// The callback is an Action of three handles: environment, target object and Registration.
		/// </summary>
		static Delegate GetRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler ()
		{
			if (cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ == null)
				cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_);
			return cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
		}

		/// <summary>
		/// Lets Java invoke a C# override of RegisterIdentifiedUser, handing it a managed
		/// Registration that may be null.
		/// </summary>
		static void n_RegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Binding.Intercom.Android.Identity.Registration? p0 = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RegisterIdentifiedUser (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Registers the UserIdentity as an unidentified user.</para>
		/// </summary>
		/// <java-name>
		/// registerUnidentifiedUser
		/// </java-name>
		[global::Android.Runtime.Register ("registerUnidentifiedUser", "()V", "GetRegisterUnidentifiedUserHandler")]
		public unsafe virtual void RegisterUnidentifiedUser ()
		{
			// Calls the Java void registerUnidentifiedUser with no arguments.
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("registerUnidentifiedUser.()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the registerUnidentifiedUser callback delegate.
		/// </summary>
		static Delegate? cb_registerUnidentifiedUser;
#pragma warning disable 0169
		/// <summary>
		/// Returns the registerUnidentifiedUser callback, creating it once.
		/// </summary>
		static Delegate GetRegisterUnidentifiedUserHandler ()
		{
			if (cb_registerUnidentifiedUser == null)
				cb_registerUnidentifiedUser = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RegisterUnidentifiedUser);
			return cb_registerUnidentifiedUser;
		}

		/// <summary>
		/// Java-to-managed path for RegisterUnidentifiedUser through the peer.
		/// </summary>
		static void n_RegisterUnidentifiedUser (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RegisterUnidentifiedUser ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// registrationHasAttributes
		/// </java-name>
		[global::Android.Runtime.Register ("registrationHasAttributes", "(Lio/intercom/android/sdk/identity/Registration;)Z", "GetRegistrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public unsafe virtual bool RegistrationHasAttributes (global::Binding.Intercom.Android.Identity.Registration? p0)
		{
			// Asks the Java side whether the given Registration carries attributes; the handle is
			// passed as the sole argument.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Registration becomes a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("registrationHasAttributes.(Lio/intercom/android/sdk/identity/Registration;)Z", this, __args);
				return __rm;
			} finally {
				// Keeps the Registration wrapper reachable until the boolean result is back.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cache for the registrationHasAttributes callback delegate.
		/// </summary>
		static Delegate? cb_registrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the registrationHasAttributes callback, building it on first request.
		/// </summary>
		static Delegate GetRegistrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_Handler ()
		{
			if (cb_registrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_ == null)
				cb_registrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RegistrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_);
			return cb_registrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_;
		}

		/// <summary>
		/// Converts the Java Registration argument to its managed peer before calling the virtual
		/// method.
		/// </summary>
		static bool n_RegistrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Binding.Intercom.Android.Identity.Registration? p0 = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.Registration> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.RegistrationHasAttributes (p0);
		}
#pragma warning restore 0169

		/// <java-name>
		/// setSecureMode
		/// </java-name>
		[global::Android.Runtime.Register ("setSecureMode", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetSecureMode_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual void SetSecureMode (string? p0, string? p1)
		{
			// Both managed strings become new local Java string references before the call; a null
			// string becomes a null reference. They are created outside the try, so a failure here
			// leaves nothing to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Two argument slots, in the same order as the two String parameters of the Java
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSecureMode.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Each local reference is deleted in finally, so repeated calls or a throwing call
				// do not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cache for the setSecureMode callback delegate.
		/// </summary>
		static Delegate? cb_setSecureMode_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The callback takes four handles: environment, target object and the two Java strings.
		/// </summary>
		static Delegate GetSetSecureMode_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setSecureMode_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setSecureMode_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSecureMode_Ljava_lang_String_Ljava_lang_String_);
			return cb_setSecureMode_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Lets Java invoke a C# override of SetSecureMode with the two Java strings converted to
		/// managed strings.
		/// </summary>
		static void n_SetSecureMode_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer because the string references belong to the Java caller; a null
			// reference becomes a null string.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetSecureMode (p0, p1);
		}
#pragma warning restore 0169

		/// <java-name>
		/// setUserHash
		/// </java-name>
		[global::Android.Runtime.Register ("setUserHash", "(Ljava/lang/String;)V", "GetSetUserHash_Ljava_lang_String_Handler")]
		public unsafe virtual void SetUserHash (string? p0)
		{
			// Converts the managed string to a local Java string reference; null becomes a null
			// reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setUserHash.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the local string reference even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cache for the setUserHash callback delegate.
		/// </summary>
		static Delegate? cb_setUserHash_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the setUserHash callback, creating it once.
		/// </summary>
		static Delegate GetSetUserHash_Ljava_lang_String_Handler ()
		{
			if (cb_setUserHash_Ljava_lang_String_ == null)
				cb_setUserHash_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUserHash_Ljava_lang_String_);
			return cb_setUserHash_Ljava_lang_String_;
		}

		/// <summary>
		/// Lets Java invoke a C# override of SetUserHash with the converted string.
		/// </summary>
		static void n_SetUserHash_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetUserHash (p0);
		}
#pragma warning restore 0169

		/// <java-name>
		/// softReset
		/// </java-name>
		[global::Android.Runtime.Register ("softReset", "()V", "GetSoftResetHandler")]
		public unsafe virtual void SoftReset ()
		{
			// Calls the Java void softReset; a later IsSoftReset read queries the Java object
			// again rather than a value kept here.
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("softReset.()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the softReset callback delegate.
		/// </summary>
		static Delegate? cb_softReset;
#pragma warning disable 0169
		/// <summary>
		/// Returns the softReset callback, building it on first request.
		/// </summary>
		static Delegate GetSoftResetHandler ()
		{
			if (cb_softReset == null)
				cb_softReset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SoftReset);
			return cb_softReset;
		}

		/// <summary>
		/// Java-to-managed path for SoftReset through the peer.
		/// </summary>
		static void n_SoftReset (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SoftReset ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// softRestart
		/// </java-name>
		[global::Android.Runtime.Register ("softRestart", "()V", "GetSoftRestartHandler")]
		public unsafe virtual void SoftRestart ()
		{
			// Calls the Java void softRestart with no arguments.
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("softRestart.()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the softRestart callback delegate.
		/// </summary>
		static Delegate? cb_softRestart;
#pragma warning disable 0169
		/// <summary>
		/// Returns the softRestart callback, creating it once.
		/// </summary>
		static Delegate GetSoftRestartHandler ()
		{
			if (cb_softRestart == null)
				cb_softRestart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SoftRestart);
			return cb_softRestart;
		}

		/// <summary>
		/// Lets Java invoke a C# override of SoftRestart.
		/// </summary>
		static void n_SoftRestart (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SoftRestart ();
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Checks for change in hmac</para>
		/// </summary>
		/// <java-name>
		/// softUserIdentityHmacDiffers
		/// </java-name>
		[global::Android.Runtime.Register ("softUserIdentityHmacDiffers", "(Ljava/lang/String;)Z", "GetSoftUserIdentityHmacDiffers_Ljava_lang_String_Handler")]
		public unsafe virtual bool SoftUserIdentityHmacDiffers (string? p0)
		{
			// The value to compare is converted to a local Java string before the call; the
			// comparison itself happens in Java.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("softUserIdentityHmacDiffers.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				// Deletes the local string reference after the boolean comes back, or if the call
				// throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cache for the softUserIdentityHmacDiffers callback delegate.
		/// </summary>
		static Delegate? cb_softUserIdentityHmacDiffers_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the softUserIdentityHmacDiffers callback, building it on first request.
		/// </summary>
		static Delegate GetSoftUserIdentityHmacDiffers_Ljava_lang_String_Handler ()
		{
			if (cb_softUserIdentityHmacDiffers_Ljava_lang_String_ == null)
				cb_softUserIdentityHmacDiffers_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SoftUserIdentityHmacDiffers_Ljava_lang_String_);
			return cb_softUserIdentityHmacDiffers_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string argument and passes it to the virtual method, so a C# override
		/// decides the answer.
		/// </summary>
		static bool n_SoftUserIdentityHmacDiffers_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.SoftUserIdentityHmacDiffers (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Returns a Map representation of the user identity.</para>
		/// </summary>
		/// <java-name>
		/// toMap
		/// </java-name>
		[global::Android.Runtime.Register ("toMap", "()Ljava/util/Map;", "GetToMapHandler")]
		public unsafe virtual global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? ToMap ()
		{
			// The Java Map result is wrapped as a managed dictionary of string keys to Java
			// objects.
			try {
				// FromJniHandle takes the local reference returned by toMap; a null map gives a
				// null dictionary.
				return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("toMap.()Ljava/util/Map;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the toMap callback delegate.
		/// </summary>
		static Delegate? cb_toMap;
#pragma warning disable 0169
		/// <summary>
		/// Returns the toMap callback, creating it once.
		/// </summary>
		static Delegate GetToMapHandler ()
		{
			if (cb_toMap == null)
				cb_toMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToMap);
			return cb_toMap;
		}

		/// <summary>
		/// Lets Java call a C# override of ToMap; ToLocalJniHandle turns the returned dictionary
		/// into a local Java Map reference for the caller.
		/// </summary>
		static IntPtr n_ToMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.ToMap ());
		}
#pragma warning restore 0169

		/// <java-name>
		/// update
		/// </java-name>
		[global::Android.Runtime.Register ("update", "(Lio/intercom/android/sdk/models/User;)V", "GetUpdate_Lio_intercom_android_sdk_models_User_Handler")]
		public unsafe virtual void Update (global::Binding.Intercom.Android.Models.User? p0)
		{
			// Passes a User model object to the Java void update method.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null User is sent as a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("update.(Lio/intercom/android/sdk/models/User;)V", this, __args);
			} finally {
				// Keeps the User wrapper reachable until update has returned.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cache for the update callback delegate.
		/// </summary>
		static Delegate? cb_update_Lio_intercom_android_sdk_models_User_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the update callback, building it on first request.
		/// </summary>
		static Delegate GetUpdate_Lio_intercom_android_sdk_models_User_Handler ()
		{
			if (cb_update_Lio_intercom_android_sdk_models_User_ == null)
				cb_update_Lio_intercom_android_sdk_models_User_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Update_Lio_intercom_android_sdk_models_User_);
			return cb_update_Lio_intercom_android_sdk_models_User_;
		}

		/// <summary>
		/// Converts the Java User argument to its managed peer, which may be null, before calling
		/// Update.
		/// </summary>
		static void n_Update_Lio_intercom_android_sdk_models_User_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Binding.Intercom.Android.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Binding.Intercom.Android.Models.User? p0 = global::Java.Lang.Object.GetObject<global::Binding.Intercom.Android.Models.User> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Update (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']"
		internal static IntPtr class_ref {
			// Handle of the Java class this type binds, taken from the shared member table.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Shared JNI lookup table for the Java class; every member above calls through it.
		/// typeof(UserIdentity) ties it to this managed type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/identity/UserIdentity", typeof (UserIdentity));

		/// <summary>
		/// Gives the base object this class's member table, so its JNI helpers look methods up on
		/// this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class handle to the base Java.Lang.Object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports this binding's managed type, as recorded in the member table, to the base
		/// Java.Lang.Object.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
