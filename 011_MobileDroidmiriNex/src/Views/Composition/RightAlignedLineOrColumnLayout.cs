/*
 * Arranges visible children in rows that fill from the right edge leftwards, starting a new row
 * whenever the next child would pass the left padding. OnMeasure walks the children to count how
 * many rows are needed and sets its own height from that; OnLayout repeats the same wrap test,
 * mirrored from the right edge. Both passes share _lineHeight, the tallest child height, as the
 * step between rows. Children marked Gone are skipped in both passes.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;
using static Java.Lang.Math;

namespace Mobile.Droid.miriNex.Views.Composition
{
    [Register("ctrader." + nameof(RightAlignedLineOrColumnLayout))]
    public class RightAlignedLineOrColumnLayout : ViewGroup
    {
        /// <summary>
        /// Set during OnMeasure and read by OnLayout, so layout depends on measure having run
        /// first.
        /// </summary>
        private int _lineHeight;

        public RightAlignedLineOrColumnLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public RightAlignedLineOrColumnLayout(Context context) : base(context) { }
        public RightAlignedLineOrColumnLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var width = MeasureSpec.GetSize(widthMeasureSpec) - PaddingLeft - PaddingRight;
            var height = MeasureSpec.GetSize(heightMeasureSpec) - PaddingTop - PaddingBottom;

            var childLeft = PaddingLeft;
            var childTop = PaddingTop;

            // An AtMost height passes through to children; Exactly and Unspecified both become
            // Unspecified, carrying the available height.
            var childHeightMeasureSpec = MeasureSpec.MakeMeasureSpec(height, MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.AtMost ? MeasureSpecMode.AtMost : MeasureSpecMode.Unspecified);
            var count = ChildCount;
            for (var i = 0; i < count; i++)
            {
                var child = GetChildAt(i).NotNull();
                if (child.Visibility == ViewStates.Gone) continue;

                // No child may be wider than the content width, so a single child always fits on a
                // row.
                child.Measure(MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.AtMost), childHeightMeasureSpec);

                var childWidth = child.MeasuredWidth;
                _lineHeight = Max(_lineHeight, child.MeasuredHeight);

                // Example: content width 300, left padding 10; three 120 px children move
                // childLeft from 10 to 130 to 250, and the third wraps because 250 + 120 > 310.
                if (childLeft + childWidth > PaddingLeft + width)
                {
                    childLeft = PaddingLeft;
                    childTop += _lineHeight;
                }

                childLeft += childWidth;
            }

            // Unspecified takes the content height; AtMost takes the content height only if it is
            // below the limit; Exactly keeps the given height.
            if (MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified
                || (MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.AtMost && childTop + _lineHeight - PaddingTop < height))
            {
                height = childTop + _lineHeight - PaddingTop;
            }

            SetMeasuredDimension(width + PaddingLeft + PaddingRight, height + PaddingTop + PaddingBottom);
        }

        /// <summary>
        /// Only the horizontal bounds are needed, so top and bottom are discarded.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int _, int right, int __)
        {
            var childRight = right - left - PaddingRight;
            var childTop = PaddingTop;

            var count = ChildCount;
            for (var i = 0; i < count; i++)
            {
                var child = GetChildAt(i).NotNull();
                if (child.Visibility == ViewStates.Gone) continue;

                var childWidth = child.MeasuredWidth;
                var childHeight = child.MeasuredHeight;

                // This matches the measure pass: with 320 px width and 10 px padding on both
                // sides, childRight goes 310 to 190 to 70, and a third 120 px child wraps.
                if (childRight - childWidth < PaddingLeft)
                {
                    childRight = right - left - PaddingRight;
                    childTop += _lineHeight;
                }
                child.Layout(childRight - childWidth, childTop, childRight, childTop + childHeight);

                childRight -= childWidth;
            }
        }
    }
}
