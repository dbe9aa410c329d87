/*
 * Maps an inline CSS style string to Android spans: underline becomes an UnderlineSpan, and bold
 * or italic becomes a single StyleSpan. ContainsStylesToGenerate lets callers skip tags whose
 * style yields no spans, and Generate builds the list. Matching is by substring over the whole
 * string.
 */
using Android.Graphics;
using Android.Text.Style;
using Java.Lang;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    public static class SpansListFromHtmlTagStylesAttributeGenerator
    {
        private const string TextDecorationHtmlStyle = "text-decoration"; 
        private const string TextDecorationUnderlineHtmlStyleValue = "underline";

        private const string FontStyleHtmlStyle = "font-style";
        private const string FontStyleItalicHtmlStyleValue = "italic";

        private const string FontWeightHtmlStyle = "font-weight";
        private const string FontWeightBoldHtmlStyleValue = "bold";

        public static bool ContainsStylesToGenerate(string style)
        {
            return ContainsUnderline(style) || ContainsItalic(style) || ContainsBold(style);
        }

        public static List<Object> Generate(string style)
        {
            var result = new List<Object>();

            if (ContainsUnderline(style))
                result.Add(new UnderlineSpan());

            // Bold and italic merge into one BoldItalic span. For example, "font-weight: bold;
            // font-style: italic" gives only StyleSpan(BoldItalic), plus an UnderlineSpan if
            // underline is also present.
            if (ContainsBold(style) && ContainsItalic(style))
                result.Add(new StyleSpan(TypefaceStyle.BoldItalic));
            else if (ContainsItalic(style))
                result.Add(new StyleSpan(TypefaceStyle.Italic));
            else if (ContainsBold(style))
                result.Add(new StyleSpan(TypefaceStyle.Bold)); 
            
            return result;
        }

        /// <summary>
        /// The property name and the value need only both appear somewhere in the string, so
        /// "text-decoration:underline" and "text-decoration: underline" both match; null gives
        /// false.
        /// </summary>
        private static bool ContainsUnderline(string style) => style != null 
            && style.Contains(TextDecorationHtmlStyle)
            && style.Contains(TextDecorationUnderlineHtmlStyleValue);

        private static bool ContainsItalic(string style) => style != null 
            && style.Contains(FontStyleHtmlStyle)
            && style.Contains(FontStyleItalicHtmlStyleValue);

        private static bool ContainsBold(string style) => style != null 
            && style.Contains(FontWeightHtmlStyle)
            && style.Contains(FontWeightBoldHtmlStyleValue);
    }
}
