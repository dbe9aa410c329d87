/*
 * Draws a ten-segment bar in which the first Value segments use colorOnBackground and the rest use
 * colorError; nothing is drawn while Value is null. OnSizeChanged precomputes the segment width
 * and the stride from the view width. OnDraw lays the segments out left to right at those offsets.
 * Setting a different Value invalidates the view so it redraws.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Extensions;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists
{
    [Register("ctrader.ProgressBarCanvasView")]
    public class ProgressBarCanvasView : View
    {
        public ProgressBarCanvasView(Context context, IAttributeSet attrs)
            : base(context, attrs) { }

        private const int Count = 10;
        /// <summary>
        /// Each segment takes 7% of the width and each gap 3.3%. Ten segments span nine strides
        /// plus one segment: 9 × 0.103 + 0.07 = 0.997 of the width.
        /// </summary>
        private const float ItemPart = (float)0.07;
        private const float SeparatorPart = (float)0.033;

        private int _height;
        private float _itemWidth;
        private float _itemWithSeparatorWidth;
        private int _width;
        private int? _value;

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            _width = width;
            _height = height;

            // For example, a width of 1000 gives segments 70 wide at a stride of 103.
            _itemWidth = ItemPart * _width;
            _itemWithSeparatorWidth = (ItemPart + SeparatorPart) * _width;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (_value is null)
                return;

            if (canvas is null)
                return;

            for (var i = 0; i < Count; i++)
            {
                var left = _itemWithSeparatorWidth * i;
                var rectf = new RectF(left, 0F, left + _itemWidth, _height);
                // With Value 3, segments 0 to 2 get colorOnBackground and 3 to 9 get colorError. A
                // value of zero or below colors every segment with the error color, and ten or
                // above colors none.
                var paint = i < _value.Value
                    ? PaintCache.Instance.GetImmutableFillPaint(this.GetMaterialColor(Resource.Attribute.colorOnBackground))
                    : PaintCache.Instance.GetImmutableFillPaint(this.GetMaterialColor(Resource.Attribute.colorError));
                canvas.DrawRect(rectf, paint);
            }
        }

        public int? Value
        {
            get => _value;
            [UsedImplicitly]
            set
            {
                // An unchanged value skips the redraw.
                if (_value == value)
                    return;

                _value = value;
                Invalidate();
            }
        }
    }
}
