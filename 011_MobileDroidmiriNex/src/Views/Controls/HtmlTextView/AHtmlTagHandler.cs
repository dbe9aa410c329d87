/*
 * Handles the HTML a tag. On an opening a, it passes the output and an AHtmlTag built from the
 * tag's attributes to HtmlHandlerSpansHelper.MarkTagWithClass. On the closing a, it gets an
 * AHtmlTag back through GetLastMarkedPositionSpanOf and applies a URL span for its Href plus the
 * spans generated from its Style. Both entry points return whether they consumed the tag, so a
 * caller can pass other tags on.
 */
using Android.Text;
using Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles;
using Org.Xml.Sax;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    public class AHtmlTagHandler
    {
        private const string ATag = "a";

        public bool TryToHandleOpeningTag(string tag, IEditable output, IAttributes attributes)
        {
            // The match is ordinal and case-sensitive, so only exactly "a" is handled and every
            // other tag returns false.
            if (tag == ATag)
            {
                HtmlHandlerSpansHelper.MarkTagWithClass(output, new AHtmlTag(attributes));
                return true;
            }

            return false;
        }

        public bool HandleClosingTag(string tag, IEditable output)
        {
            if (tag == ATag)
            {
                ProcessAHtmlTagEnd(output);
                return true;
            }

            return false;
        }

        private static void ProcessAHtmlTagEnd(IEditable output)
        {
            var aSpans = GetSpans(HtmlHandlerSpansHelper.GetLastMarkedPositionSpanOf<AHtmlTag>(output));

            HtmlHandlerSpansHelper.SetSpansFor<AHtmlTag>(output, aSpans.ToArray());
        }

        private static List<Java.Lang.Object> GetSpans(AHtmlTag aHtmlTag)
        {
            // The URL span always comes first in the list, followed by whatever the style
            // generator yields, which may be nothing.
            var spans = new List<Java.Lang.Object>
            {
                new AHtmlTagURLSpan(aHtmlTag.Href)
            };

            spans.AddRange(SpansListFromHtmlTagStylesAttributeGenerator.Generate(aHtmlTag.Style));

            return spans;
        }
    }
}
