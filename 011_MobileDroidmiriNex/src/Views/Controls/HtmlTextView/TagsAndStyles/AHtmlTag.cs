/*
 * A tag marker that also keeps the href attribute, which is null when absent or when there are no
 * attributes.
 */
using Org.Xml.Sax;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles
{
    internal class AHtmlTag : HtmlTag
    {
        public string Href { get; }

        public AHtmlTag(IAttributes attributes) : base(attributes)
        {
            Href = attributes?.GetValue("href");
        }
    }
}
