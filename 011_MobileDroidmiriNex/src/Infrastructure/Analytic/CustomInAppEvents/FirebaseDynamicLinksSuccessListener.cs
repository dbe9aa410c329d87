/*
 * Adapts a Firebase Dynamic Links success callback to a C# handler that receives the deep link as
 * a string.
 */
using System;
using Android.Gms.Tasks;
using Firebase.DynamicLinks;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents
{
    public class FirebaseDynamicLinksSuccessListener : Object, IOnSuccessListener
    {
        private readonly Action<string> _onSuccessHandler;

        public FirebaseDynamicLinksSuccessListener(Action<string> onSuccessHandler)
        {
            _onSuccessHandler = onSuccessHandler;
        }

        public void OnSuccess(Object result)
        {
            // A result that is not link data, or that has no link, still calls the handler, with
            // an empty string.
            var deepLink = (result as PendingDynamicLinkData)?.Link?.ToString() ?? string.Empty;
            _onSuccessHandler(deepLink);
        }
    }
}
