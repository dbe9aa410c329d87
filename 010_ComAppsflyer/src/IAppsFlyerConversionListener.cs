/*
 * Declares the managed side of the Java conversion listener with four callbacks. Two deliver
 * attribution or conversion data as maps, and two report failures as strings. Register maps each
 * method to its Java name, JNI signature and a handler-getter on the invoker.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Appsflyer
{
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerConversionListener", "", "Com.Appsflyer.IAppsFlyerConversionListenerInvoker")]
	public interface IAppsFlyerConversionListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onAppOpenAttribution", "(Ljava/util/Map;)V", "GetOnAppOpenAttribution_Ljava_util_Map_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, AppsFlyerXamarinBindingAndroid")]
		void OnAppOpenAttribution (IDictionary<string, string> p0);

		[global::Android.Runtime.Register ("onAttributionFailure", "(Ljava/lang/String;)V", "GetOnAttributionFailure_Ljava_lang_String_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, AppsFlyerXamarinBindingAndroid")]
		void OnAttributionFailure (string p0);

		[global::Android.Runtime.Register ("onConversionDataFail", "(Ljava/lang/String;)V", "GetOnConversionDataFail_Ljava_lang_String_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, AppsFlyerXamarinBindingAndroid")]
		void OnConversionDataFail (string p0);

		/// <summary>
		/// Unlike OnAppOpenAttribution, whose map values arrive as strings, this map keeps its
		/// values as Java.Lang.Object, so callers convert each value themselves.
		/// </summary>
		[global::Android.Runtime.Register ("onConversionDataSuccess", "(Ljava/util/Map;)V", "GetOnConversionDataSuccess_Ljava_util_Map_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, AppsFlyerXamarinBindingAndroid")]
		void OnConversionDataSuccess (IDictionary<string, Java.Lang.Object> p0);

	}
}
