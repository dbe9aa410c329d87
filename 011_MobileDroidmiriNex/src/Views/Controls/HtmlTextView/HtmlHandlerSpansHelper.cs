/*
 * Tracks where an HTML tag opened by leaving a zero-length marker span at the current end of the
 * output. When the tag closes, it finds that marker again and lays real style spans from it to the
 * new end. MarkTagWithClass must run before SetSpansFor for the same marker type.
 */
using Android.Text;
using Android.Text.Style;
using Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    public static class HtmlHandlerSpansHelper
    {
        public static void MarkTagWithClass(IEditable output, Object mark)
        {
            var length = output.Length();
            output.SetSpan(mark, length, length, SpanTypes.InclusiveExclusive);
        }

        public static T GetLastMarkedPositionSpanOf<T>(IEditable text) where T : Object
        {
            var spans = text.GetSpans(0, text.Length(), Class.FromType(typeof(T)));

            if (spans.Length == 0) return null;

            // Walks backwards, so the marker last in the returned array wins. Only spans carrying
            // the InclusiveExclusive flag that MarkTagWithClass sets count as markers.
            for (var i = spans.Length; i > 0; i--)
                if (text.GetSpanFlags(spans[i - 1]) == SpanTypes.InclusiveExclusive)
                    return spans[i - 1] as T;

            return null;
        }

        public static void SetSpansFor<T>(IEditable output, Object[] replaces) where T : Object
        {
            var mark = GetLastMarkedPositionSpanOf<T>(output);

            if (mark == null) return;

            var where = output.GetSpanStart(mark);
            var length = output.Length();

            // A tag that enclosed no text, e.g. marker at 5 and length 5, gets no spans.
            if (where == length) return;

            foreach (var replace in replaces)
                output.SetSpan(replace, where, length, SpanTypes.ExclusiveExclusive);
        }
    }
}
