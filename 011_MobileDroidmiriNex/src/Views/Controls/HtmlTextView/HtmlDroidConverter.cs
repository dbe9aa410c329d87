/*
 * Turns an HTML string into styled Android text. HtmlCompat parses it with a content handler that
 * wraps HtmlTagHandler for custom tags and styles, and then any trailing newlines the parser
 * leaves are stripped. Null input or a null result gives empty text.
 */
using Android.Text;
using AndroidX.Core.Text;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    public static class HtmlDroidConverter
    {
        public static ISpanned ConvertHtmlToSpannedText(string html)
        { 
            HtmlTagHandler tagHandler = new HtmlTagHandler(); 
            if (html == null) return new SpannableString(""); 
            return RemoveTrailingNewLines(HtmlCompat.FromHtml(html, HtmlCompat.FromHtmlSeparatorLineBreakParagraph, null, new HtmlContentHandler(tagHandler)));
        }

        private static ISpanned RemoveTrailingNewLines(ISpanned text)
        {
            if (text == null) return new SpannableString("");
            // Trims one character per pass, so "a\n\n" (length 3) becomes "a", and text made only
            // of newlines ends up empty.
            while (TextHasTrailingNewLineSign(text))
                text = (ISpanned)text.SubSequenceFormatted(0, text.Length() - 1);
            return text;
        }

        private static bool TextHasTrailingNewLineSign(ISpanned text) =>
            text.Length() > 0 && text.CharAt(text.Length() - 1) == '\n';
    }
}
