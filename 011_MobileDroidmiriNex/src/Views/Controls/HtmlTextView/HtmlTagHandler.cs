/*
 * Decides how the HTML parser's custom tag callbacks change the output text. Each opening and
 * closing tag is offered first to AHtmlTagHandler. If it declines, an opening tag whose style
 * attribute asks for underline, italic or bold gets an HtmlTag marker, and a closing tag turns the
 * latest such marker into spans over the text written since it.
 */
using Android.Text;
using Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles;
using Org.Xml.Sax;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    public class HtmlTagHandler
    {
        private readonly AHtmlTagHandler _aHtmlTagHandler;

        public HtmlTagHandler()
        {
            _aHtmlTagHandler = new AHtmlTagHandler();
        }

        public bool TryToHandleOpeningTag(string tag, IEditable output, IAttributes attributes)
        {
            if (_aHtmlTagHandler.TryToHandleOpeningTag(tag, output, attributes))
                return true;
            if (TryToHandleStylesAttribute(output, attributes))
                return true;

            return false;
        }

        public bool TryToHandleClosingTag(string tag, IEditable output)
        {
            if (_aHtmlTagHandler.HandleClosingTag(tag, output))            
                return true; 
            if (TryToHandleHtmlTagStyles(output))
                return true;

            return false;

        }

        private static bool TryToHandleHtmlTagStyles(IEditable output)
        {
            var tag = HtmlHandlerSpansHelper.GetLastMarkedPositionSpanOf<HtmlTag>(output);

            // Any HtmlTag marker present counts, not only one from the tag now closing, because
            // markers are found by type and flag alone.
            if (tag == null) return false;

            var generatedSpans = SpansListFromHtmlTagStylesAttributeGenerator.Generate(tag.Style);

            HtmlHandlerSpansHelper.SetSpansFor<HtmlTag>(output, generatedSpans.ToArray());

            return true;
        }

        private static bool TryToHandleStylesAttribute(IEditable output, IAttributes attributes)
        {
            var style = attributes?.GetValue("style");

            if (style == null)
                return false;

            // Tags whose style holds nothing this code can render get no marker, e.g.
            // style="color:red".
            if (!SpansListFromHtmlTagStylesAttributeGenerator.ContainsStylesToGenerate(style))
                return false;

            HtmlHandlerSpansHelper.MarkTagWithClass(output, new HtmlTag(attributes));

            return true;
        }
    }
}
