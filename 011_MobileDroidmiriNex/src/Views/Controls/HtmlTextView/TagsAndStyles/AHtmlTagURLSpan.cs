/*
 * A link span that opens its URL with a view intent when clicked. HtmlLinkMovementMethod calls
 * OnClick on a release over it.
 */
using Android.Content;
using Android.Net; 
using Android.Text.Style; 
using Android.Views; 
using Core.Framework.Extension.Application.Instrumentation.Log;
using System;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles
{
    public class AHtmlTagURLSpan : URLSpan
    { 
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AHtmlTagURLSpan));
        private readonly string _url;

        public AHtmlTagURLSpan(string url) : base(url)
        {
            _url = url;
        }

        public override void OnClick(View widget)
        {
            var browseIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(_url));
            // The extra carries this app's package name to the browser, as the platform's URLSpan
            // does.
            browseIntent.PutExtra("com.android.browser.application_id", widget.Context.PackageName);

            try
            {
                widget.Context.StartActivity(browseIntent);
            }
            catch (ActivityNotFoundException e)
            {
                // When no app can view the URI, the click is only logged; other exceptions
                // propagate.
                _logger.InfoException(e, "Browser opening failed on link click");
            }
        } 
    }
}
