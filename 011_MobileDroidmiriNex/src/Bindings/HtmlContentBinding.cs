/*
 * Loads an HTML string into a WebView as text/html in UTF-8 with an empty base URL. A short prefix
 * of the markup is logged first, and a null string leaves the page unchanged.
 */
using Android.Webkit;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Bindings
{
    public class HtmlContentBinding : MvxAndroidTargetBinding<WebView, string>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("HtmlContentBinding");

        public HtmlContentBinding(WebView view)
            : base(view)
        {
        }

        protected override void SetValueImpl(WebView target, string html)
        {
            if (html == null)
            {
                return;
            }

            WriteToLogHtml(html);
            target.LoadDataWithBaseURL("", html, "text/html", "UTF-8", "");
        }

        private static void WriteToLogHtml(object value)
        {
            string text = value.ToStringOrNullValue("<NULL>");
            // Logs at most 50 characters: a 120-character page logs its first 50, while a
            // 30-character page logs all 30.
            int length = text.Length >= 50 ? 50 : text.Length;

            _logger.Info("Show html: " + text.Substring(0, length));
        }
    }
}
