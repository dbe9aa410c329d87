/*
 * Declares the managed side of the Java in-app purchase validator listener. onValidateInApp takes
 * no arguments, and onValidateInAppFailure receives a message string. Register ties each method to
 * its Java signature and invoker handler.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerInAppPurchaseValidatorListener", "", "Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListenerInvoker")]
	public interface IAppsFlyerInAppPurchaseValidatorListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onValidateInApp", "()V", "GetOnValidateInAppHandler:Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListenerInvoker, AppsFlyerXamarinBindingAndroid")]
		void OnValidateInApp ();

		[global::Android.Runtime.Register ("onValidateInAppFailure", "(Ljava/lang/String;)V", "GetOnValidateInAppFailure_Ljava_lang_String_Handler:Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListenerInvoker, AppsFlyerXamarinBindingAndroid")]
		void OnValidateInAppFailure (string p0);

	}
}
