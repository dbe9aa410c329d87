/*
 * A Java object, so it can sit in an editable as a span marker; Style holds the raw style
 * attribute or null.
 */
using Org.Xml.Sax;


namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles
{
    internal class HtmlTag : Java.Lang.Object
    {
        public HtmlTag(IAttributes attributes)
        {
            Style = attributes?.GetValue("style");
        }

        public string Style { get; set; }
    }
}
