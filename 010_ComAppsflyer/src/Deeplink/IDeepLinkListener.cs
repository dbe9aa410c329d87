/*
 * Declares the managed side of the Java deep-link listener, whose single onDeepLinking method
 * receives a DeepLinkResult; Register ties it to the Java type, signature and invoker handler.
 */
using Android.Runtime;

namespace Com.Appsflyer.Deeplink
{
	[global::Android.Runtime.Register ("com/appsflyer/deeplink/DeepLinkListener", "", "Com.Appsflyer.Deeplink.IDeepLinkListenerInvoker")]
	public interface IDeepLinkListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		[global::Android.Runtime.Register ("onDeepLinking", "(Lcom/appsflyer/deeplink/DeepLinkResult;)V", "GetOnDeepLinking_Lcom_appsflyer_deeplink_DeepLinkResult_Handler:Com.Appsflyer.Deeplink.IDeepLinkListenerInvoker, AppsFlyerXamarinBindingAndroid")]
		void OnDeepLinking (global::Com.Appsflyer.Deeplink.DeepLinkResult p0);
	}
}
