/*
 * Declares the managed side of the Java request listener, with onError(int, String) and
 * onSuccess(). The Register attributes tie the type and each method to their Java name, JNI
 * signature and handler-getter on the invoker.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer.Attribution {
	[global::Android.Runtime.Register ("com/appsflyer/attribution/AppsFlyerRequestListener", "", "Com.Appsflyer.Attribution.IAppsFlyerRequestListenerInvoker")]
	public interface IAppsFlyerRequestListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onError", "(ILjava/lang/String;)V", "GetOnError_ILjava_lang_String_Handler:Com.Appsflyer.Attribution.IAppsFlyerRequestListenerInvoker, AppsFlyerXamarinBindingAndroid")]
		void OnError (int p0, string p1);

		[global::Android.Runtime.Register ("onSuccess", "()V", "GetOnSuccessHandler:Com.Appsflyer.Attribution.IAppsFlyerRequestListenerInvoker, AppsFlyerXamarinBindingAndroid")]
		void OnSuccess ();

	}
}
