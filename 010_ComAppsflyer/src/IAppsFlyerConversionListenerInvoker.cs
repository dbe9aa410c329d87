/*
 * Supplies the Java-to-managed half of the conversion listener invoker. For each of the four Java
 * callbacks, a Get…Handler method named in the interface's Register strings builds and caches a
 * delegate around a static n_ method. Each n_ method resolves native__this to the managed listener
 * and converts the JNI argument: a java.util.Map becomes a JavaDictionary view, and a
 * java.lang.String becomes a string. It then calls the matching interface method. Only the static
 * delegate fields persist between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Appsflyer
{
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerConversionListener", DoNotGenerateAcw = true)]
	internal partial class IAppsFlyerConversionListenerInvoker {

		static Delegate cb_onAppOpenAttribution_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetOnAppOpenAttribution_Ljava_util_Map_Handler()
		{
			// Built on first request; later requests return the cached delegate, so repeated
			// registration reuses one wrapper.
			if (cb_onAppOpenAttribution_Ljava_util_Map_ == null)
				cb_onAppOpenAttribution_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnAppOpenAttribution_Ljava_util_Map_);
			return cb_onAppOpenAttribution_Ljava_util_Map_;
		}


		static void n_OnAppOpenAttribution_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Appsflyer.IAppsFlyerConversionListener __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.IAppsFlyerConversionListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle wraps the Java map as a JavaDictionary seen through
			// IDictionary<string, string>; DoNotTransfer leaves the incoming reference owned by
			// the JNI caller.
			IDictionary<string, string> p0 = (IDictionary<string, string>)global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAppOpenAttribution(p0);
		}
#pragma warning restore 0169

		static Delegate cb_onAttributionFailure_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnAttributionFailure_Ljava_lang_String_Handler()
		{
			if (cb_onAttributionFailure_Ljava_lang_String_ == null)
				cb_onAttributionFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnAttributionFailure_Ljava_lang_String_);
			return cb_onAttributionFailure_Ljava_lang_String_;
		}


		static void n_OnAttributionFailure_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Appsflyer.IAppsFlyerConversionListener __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.IAppsFlyerConversionListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The failure message arrives as a java.lang.String handle and is converted to a
			// managed string before the listener sees it.
			string p0 = global::Android.Runtime.JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAttributionFailure(p0);
		}
#pragma warning restore 0169

		static Delegate cb_onConversionDataFail_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnConversionDataFail_Ljava_lang_String_Handler()
		{
			if (cb_onConversionDataFail_Ljava_lang_String_ == null)
				cb_onConversionDataFail_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnConversionDataFail_Ljava_lang_String_);
			return cb_onConversionDataFail_Ljava_lang_String_;
		}


		static void n_OnConversionDataFail_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Appsflyer.IAppsFlyerConversionListener __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.IAppsFlyerConversionListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConversionDataFail(p0);
		}
#pragma warning restore 0169

		static Delegate cb_onConversionDataSuccess_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetOnConversionDataSuccess_Ljava_util_Map_Handler()
		{
			if (cb_onConversionDataSuccess_Ljava_util_Map_ == null)
				cb_onConversionDataSuccess_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnConversionDataSuccess_Ljava_util_Map_);
			return cb_onConversionDataSuccess_Ljava_util_Map_;
		}


		static void n_OnConversionDataSuccess_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Appsflyer.IAppsFlyerConversionListener __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.IAppsFlyerConversionListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The same map conversion as for app-open attribution, except that values are typed
			// Java.Lang.Object, so entries that are not Java strings reach the listener as Java
			// objects.
			IDictionary<string, Java.Lang.Object> p0 = (IDictionary<string, Java.Lang.Object>)global::Android.Runtime.JavaDictionary<string, Java.Lang.Object>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConversionDataSuccess(p0);
		}
#pragma warning restore 0169
	}
}
