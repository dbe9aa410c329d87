/*
 * Shows text with an underline over its whole length. Every non-null text is rewrapped as a
 * spannable string before it is stored, and null is passed through unchanged.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.HyperlinkView")]
    public class HyperlinkView : TextView
    {
        #region Constructors

        public HyperlinkView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Constructor used by the Xamarin runtime when it wraps an existing Java instance of this
        /// view.
        /// </summary>
        protected HyperlinkView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Overrides

        public override void SetText(ICharSequence text, BufferType type)
        {
            if (text != null)
            {
                var spannableText = new SpannableString(text);
                // The span runs from 0 to the full length. ExclusiveExclusive means text inserted
                // later at either edge is not underlined.
                spannableText.SetSpan(new UnderlineSpan(), 0, text.Length(), SpanTypes.ExclusiveExclusive);
                // The buffer type is forced to Spannable because the underline span has to be
                // kept.
                base.SetText(spannableText, BufferType.Spannable);
            }
            else
            {
                base.SetText(text, type);
            }
        }

        #endregion
    }
}
