/*
 * A TextView that renders an HTML string assigned through Html, converting it to spanned text and
 * installing link touch handling at construction.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    /// <summary>
    /// The registered name lets layout XML refer to this view as mirinex.HtmlTextView.
    /// </summary>
    [Register("mirinex.HtmlTextView")]
    public class HtmlTextView : TextView
    {
        private string _html;

        public HtmlTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        /// <summary>
        /// Both constructors call Init, so links respond whether the view is inflated from layout
        /// or wrapped from an existing Java instance by the runtime.
        /// </summary>
        protected HtmlTextView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public string Html
        {
            get { return _html; }
            set
            {
                _html = value;
                TextFormatted = HtmlDroidConverter.ConvertHtmlToSpannedText(_html);
            }
        }

        private void Init()
        {
            MovementMethod = new HtmlLinkMovementMethod(); 
        }
    }
}
