/*
 * Login edit text that takes the base class's icon drawable, wraps it in an InsetDrawable with
 * equal left and right insets of 16 converted through ToPixels, and sets it as the left drawable
 * on each icon state update.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.CId
{
    [Register("ctrader.SolsatoLoginDecoratedEditText")]
    public class SolsatoLoginDecoratedEditText : DecoratedEditTextWithCustomIcon
    {
        protected SolsatoLoginDecoratedEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        public SolsatoLoginDecoratedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        { }

        protected override void UpdateIconState(Color iconColor)
        {
            var iconDrawable = GetIconDrawable();
            SetLeftDrawable(iconDrawable);
        }

        protected override Drawable GetIconDrawable()
        {
            var standardDrawable = base.GetIconDrawable();

            var paddingToFieldLeftBound = 16.ToPixels().ToInt();

            // Insets run left, top, right, bottom, so the icon moves in from the field's left
            // edge, the same gap separates it from the text, and there is no vertical inset.
            return new InsetDrawable(standardDrawable, paddingToFieldLeftBound, 0, paddingToFieldLeftBound, 0);
        }
    }
}
