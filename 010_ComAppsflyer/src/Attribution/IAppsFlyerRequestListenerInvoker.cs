/*
 * Wraps a Java object that implements the request listener so managed code can call it, and routes
 * calls made from Java into a managed implementation. The constructor checks the handle and holds
 * the object's runtime class as a global reference. The instance methods look up their method IDs
 * on that class and cache them, and Dispose releases the class reference. The static n_ methods
 * handle the reverse direction: the Get…Handler methods named in the interface's Register strings
 * build their delegates once. These delegates turn JNI arguments into managed values and call the
 * managed listener.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer.Attribution {
	[global::Android.Runtime.Register ("com/appsflyer/attribution/AppsFlyerRequestListener", DoNotGenerateAcw = true)]
	internal class IAppsFlyerRequestListenerInvoker : global::Java.Lang.Object, IAppsFlyerRequestListener {

		/// <summary>
		/// Peer metadata shared by every instance; java_class_ref reads the interface class handle
		/// from it for Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/attribution/AppsFlyerRequestListener", typeof (IAppsFlyerRequestListenerInvoker));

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

		IntPtr class_ref;

		public static IAppsFlyerRequestListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAppsFlyerRequestListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle whose object does not implement the Java interface before the base
			// constructor takes ownership; the message names the object's actual Java class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.attribution.AppsFlyerRequestListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference at most once, because zeroing it makes a second
			// Dispose skip DeleteGlobalRef.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAppsFlyerRequestListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Uses the object's concrete class rather than the interface. The local reference is
			// dropped once a global one exists, so class_ref stays valid outside this JNI frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onError_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnError_ILjava_lang_String_Handler ()
		{
			if (cb_onError_ILjava_lang_String_ == null)
				cb_onError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnError_ILjava_lang_String_);
			return cb_onError_ILjava_lang_String_;
		}

		static void n_OnError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Appsflyer.Attribution.IAppsFlyerRequestListener __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.Attribution.IAppsFlyerRequestListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onError_ILjava_lang_String_;
		public unsafe void OnError (int p0, string p1)
		{
			if (id_onError_ILjava_lang_String_ == IntPtr.Zero)
				id_onError_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onError", "(ILjava/lang/String;)V");
			// NewString yields a JNI local reference, which is deleted right after the call so
			// repeated calls don't accumulate local references.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_onError_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_onSuccess;
#pragma warning disable 0169
		static Delegate GetOnSuccessHandler ()
		{
			if (cb_onSuccess == null)
				cb_onSuccess = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSuccess);
			return cb_onSuccess;
		}

		static void n_OnSuccess (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Appsflyer.Attribution.IAppsFlyerRequestListener __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.Attribution.IAppsFlyerRequestListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess ();
		}
#pragma warning restore 0169

		IntPtr id_onSuccess;
		public void OnSuccess ()
		{
			if (id_onSuccess == IntPtr.Zero)
				id_onSuccess = JNIEnv.GetMethodID (class_ref, "onSuccess", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onSuccess);
		}
	}
}
