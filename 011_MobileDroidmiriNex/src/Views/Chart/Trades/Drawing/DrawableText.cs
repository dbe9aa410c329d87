/*
 * Draws one line of text as a drawable item and keeps its measured size up to date. Setting Text,
 * changing the paint key and applying resources each call InvalidateSize. That method measures
 * Width with the paint, and takes MinHeight from the bounds of the upper-cased text plus vertical
 * padding on both sides. Text bounds are looked up through the paint key in a dictionary supplied
 * by the caller. The factory builds an item whose text paint is created from a colour id.
 */
using System.Collections.Generic;
using Android.Content.Res;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    internal static class DrawableTextFactory
    {
        public static DrawableText Create(int colorId,
            Dictionary<StringPaintKeyKey, Rect> textBoundsCache)
        {
            var key = PaintFactory.CreateForText(colorId);
            var paintContainer = new PaintContainer();
            paintContainer.SetPaintKey(key);
            return new DrawableText(paintContainer, textBoundsCache);
        }
    }

    internal class DrawableText : IDrawableItem
    {
        private readonly PaintContainer _paintContainer;

        /// <summary>
        /// Supplied from outside, so several items can use the same bounds cache.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache;

        private float _labelVerticalPadding;

        private string _text;
        private Rect _textBounds;

        public DrawableText(PaintContainer paintContainer, Dictionary<StringPaintKeyKey, Rect> textBoundsCache)
        {
            _paintContainer = paintContainer;
            _textBoundsCache = textBoundsCache;
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                InvalidateSize();
            }
        }

        public float? MinHeight { get; private set; }

        public float? Width { get; private set; }

        public void Draw(DrawingArgs args)
        {
            var paint = _paintContainer.GetPaint();
            // Drawing is skipped until text, a paint and measured bounds all exist.
            if (Text == null || paint == null || _textBounds == null)
                return;

            var bitmapHeight = _textBounds.Height();
            var emptySpaceHeight = args.RoundingRectangle.Height() - bitmapHeight;

            // The baseline is placed so the measured bounds sit centred in the row. Bottom 30,
            // height 30 and bounds height 10 leave 20 of empty space, so y = 30 − 10 = 20 and the
            // glyph box spans 10 to 20.
            var y = args.RoundingRectangle.Bottom - emptySpaceHeight * 0.5f;

            args.Canvas.DrawText(Text, args.X, y, paint);
        }

        public IDrawableItem ApplyResources(Resources resources)
        {
            // Changing the padding changes MinHeight, so the size is measured again.
            _labelVerticalPadding = resources.GetDimension(2131099679);

            InvalidateSize();

            return this;
        }

        public void SetPaintKey(in PaintKey paintKey)
        {
            _paintContainer.SetPaintKey(paintKey);
            InvalidateSize();
        }

        private void InvalidateSize()
        {
            // Sizes are cleared first, so any early return below leaves them null.
            Width = null;
            MinHeight = null;

            var paint = _paintContainer.GetPaint();
            if (paint == null)
                return;

            if (Text == null)
                return;

            if (!_paintContainer.Key.HasValue)
                return;

            // The width is truncated to whole pixels. The checked cast throws OverflowException if
            // the value does not fit in an int.
            Width =
                checked((int)paint.MeasureText(Text));

            // Bounds are measured on upper-case text, so the height depends less on which
            // lowercase letters appear. Bounds height 12 with padding 4 gives a MinHeight of 20.
            var textBounds = _paintContainer.Key.Value.GetTextBounds(Text.ToUpper(), _textBoundsCache);
            MinHeight = textBounds.Height() + _labelVerticalPadding * 2;

            _textBounds = textBounds;
        }
    }
}
