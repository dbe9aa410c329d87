/*
 * Wraps a Java deep-link listener for managed callers and routes Java calls to a managed listener.
 * Outgoing calls go through OnDeepLinking, which passes the result's JNI handle using a method ID
 * cached on the object's runtime class. Incoming calls arrive at n_OnDeepLinking…, which wraps the
 * target and the result as managed peers and forwards the result. The class reference is created
 * in the constructor and freed in Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer.Deeplink {
	[global::Android.Runtime.Register ("com/appsflyer/deeplink/DeepLinkListener", DoNotGenerateAcw=true)]
	internal class IDeepLinkListenerInvoker : global::Java.Lang.Object, IDeepLinkListener {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/deeplink/DeepLinkListener", typeof (IDeepLinkListenerInvoker));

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

		public static IDeepLinkListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDeepLinkListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Fails with InvalidCastException before the base constructor runs if the object does
			// not implement the Java interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.deeplink.DeepLinkListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDeepLinkListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The global reference to the concrete class outlives this call and backs both
			// ThresholdClass and the method-ID lookup. The temporary local reference is deleted
			// right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_;
#pragma warning disable 0169
		static Delegate GetOnDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_Handler ()
		{
			// Created on first request and reused afterward, so every Java-to-managed call for
			// this method shares one wrapper delegate.
			if (cb_onDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_ == null)
				cb_onDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_);
			return cb_onDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_;
		}

		static void n_OnDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.Deeplink.IDeepLinkListener __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.Deeplink.IDeepLinkListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the incoming references owned by the JNI caller, so the
			// wrappers neither take them over nor delete them.
			global::Com.Appsflyer.Deeplink.DeepLinkResult p0 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.Deeplink.DeepLinkResult> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDeepLinking (p0);
		}
#pragma warning restore 0169

		IntPtr id_onDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_;
		public unsafe void OnDeepLinking (global::Com.Appsflyer.Deeplink.DeepLinkResult p0)
		{
			// The method ID is looked up once per instance on class_ref and kept in the field
			// above for later calls.
			if (id_onDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_ == IntPtr.Zero)
				id_onDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_ = JNIEnv.GetMethodID (class_ref, "onDeepLinking", "(Lcom/appsflyer/deeplink/DeepLinkResult;)V");
			JValue* __args = stackalloc JValue [1];
			// A null result is sent to Java as a null reference (IntPtr.Zero) instead of reading
			// Handle from null.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			JNIEnv.CallVoidMethod (Handle, id_onDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_, __args);
		}
	}
}
