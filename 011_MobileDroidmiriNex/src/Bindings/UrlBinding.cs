/*
 * Loads each non-null bound URL into a web view and logs the URL before loading. A null value
 * leaves the current page in place.
 */
using Android.Runtime;
using Android.Webkit;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class UrlBinding : MvxAndroidTargetBinding<WebView, string>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UrlBinding));

        public UrlBinding(WebView view)
            : base(view)
        {
        }

        protected override void SetValueImpl(WebView target, string url)
        {
            if (url == null)
            {
                return;
            }

            _logger.Info("Url: " + url);
            target.LoadUrl(url);
        }
    }
}
