/*
 * Supplies the Java-to-managed half of the validator listener invoker. Each Get…Handler method
 * builds one delegate around a static n_ method and caches it in a static field. Each n_ method
 * resolves native__this to the managed listener and forwards the call.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer {
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerInAppPurchaseValidatorListener", DoNotGenerateAcw=true)]
	internal partial class IAppsFlyerInAppPurchaseValidatorListenerInvoker {

		static Delegate cb_onValidateInApp;
#pragma warning disable 0169
		static Delegate GetOnValidateInAppHandler ()
		{
			if (cb_onValidateInApp == null)
				cb_onValidateInApp = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnValidateInApp);
			return cb_onValidateInApp;
		}

		static void n_OnValidateInApp (IntPtr jnienv, IntPtr native__this)
		{
			// There are no arguments to convert; only the target object is resolved, and ownership
			// of its reference stays with the JNI caller.
			global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnValidateInApp ();
		}

		static Delegate cb_onValidateInAppFailure_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnValidateInAppFailure_Ljava_lang_String_Handler ()
		{
			if (cb_onValidateInAppFailure_Ljava_lang_String_ == null)
				cb_onValidateInAppFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnValidateInAppFailure_Ljava_lang_String_);
			return cb_onValidateInAppFailure_Ljava_lang_String_;
		}

		static void n_OnValidateInAppFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The failure text arrives as a JNI string handle and is converted to a managed string
			// before it is forwarded to the listener.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnValidateInAppFailure (p0);
		}
#pragma warning restore 0169
	}
}
