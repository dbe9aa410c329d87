/*
 * Takes over the SAX stream behind Android's Html tag handling. The first HandleTag call captures
 * the output builder and the XML reader's current content handler, then installs this object as
 * the reader's content handler. After that, every SAX event passes through here. Element starts
 * and ends are first offered by local name to the HtmlTagHandler and go to the captured handler
 * only if it declines. All other events are forwarded unchanged, so text keeps reaching the same
 * output builder.
 */
using Android.Runtime;
using Android.Text;
using Org.Xml.Sax;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    public class HtmlContentHandler : Java.Lang.Object, Html.ITagHandler, IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable, IContentHandler
    {
        private readonly HtmlTagHandler _tagHandler;

        /// <summary>
        /// This stays null until the first HandleTag call, and nothing resets it afterwards. All
        /// the forwarding methods below depend on it being set.
        /// </summary>
        private IContentHandler _contentHandler;
        private IEditable _spannableStringBuilder;

        public HtmlContentHandler(HtmlTagHandler tagHandler)
        {
            _tagHandler = tagHandler;
        }

        public void Characters(char[] ch, int start, int length)
        {
            _contentHandler.Characters(ch, start, length);
        }

        public void EndDocument()
        {
            _contentHandler.EndDocument();
        }

        public void EndElement(string uri, string localName, string qName)
        {
            // A closing tag that the tag handler consumes is not forwarded, so the captured
            // handler never sees its end.
            if (!_tagHandler.TryToHandleClosingTag(localName, _spannableStringBuilder))
            {
                _contentHandler.EndElement(uri, localName, qName);
            }
        }

        public void EndPrefixMapping(string prefix)
        {
            _contentHandler.EndPrefixMapping(prefix);
        }

        public void IgnorableWhitespace(char[] ch, int start, int length)
        {
            _contentHandler.IgnorableWhitespace(ch, start, length);
        }

        public void ProcessingInstruction(string target, string data)
        {
            _contentHandler.ProcessingInstruction(target, data);
        }

        public void SetDocumentLocator(ILocator locator)
        {
            _contentHandler.SetDocumentLocator(locator);
        }

        public void SkippedEntity(string name)
        {
            _contentHandler.SkippedEntity(name);
        }

        public void StartDocument()
        {
            _contentHandler.StartDocument();
        }

        public void StartElement(string uri, string localName, string qName, IAttributes attributes)
        {
            // Only the local name goes to the tag handler; uri and qName are used only when the
            // event is forwarded.
            if (!_tagHandler.TryToHandleOpeningTag(localName, _spannableStringBuilder, attributes))
            {
                _contentHandler.StartElement(uri, localName, qName, attributes);
            }
        }

        public void StartPrefixMapping(string prefix, string uri)
        {
            _contentHandler.StartPrefixMapping(prefix, uri);
        }

        public void HandleTag(bool opening, string tag, IEditable output, IXMLReader xmlReader)
        {
            // Once installed, the instance stays tied to the first output and reader it saw, and
            // later calls do nothing.
            if (_contentHandler != null)
            {
                return;
            }

            _spannableStringBuilder = output;
            // The current handler is captured before it is replaced; otherwise declined and plain
            // events would have nowhere to go.
            _contentHandler = xmlReader.ContentHandler;
            xmlReader.ContentHandler = this;
        }
    }
}
