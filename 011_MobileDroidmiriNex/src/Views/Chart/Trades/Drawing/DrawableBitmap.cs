/*
 * Lays out a bitmap as a drawable item, centred vertically in the row rectangle, with padding
 * above and below. Width and MinHeight are updated each time the bitmap or padding is set. Draw
 * does nothing until a bitmap is given, and ApplyResources reads no resources.
 */
using Android.Content.Res;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    internal class DrawableBitmap : IDrawableItem
    {
        private Bitmap _bitmap;
        private float _verticalPadding;

        public Paint Paint { private get; set; }
        public float? MinHeight { get; private set; }
        public float? Width { get; private set; }

        public void Draw(DrawingArgs args)
        {
            if (_bitmap == null)
                return;

            var x = args.X;
            
            var bitmapHeightWithPadding = MinHeight ?? GetBitmapHeightWithPadding();
            // The top of the bitmap is the row centre minus half the padded height, plus one
            // padding. Centre 50, bitmap height 20 and padding 4 give a padded height of 28 and y
            // = 50 − 14 + 4 = 40, so the bitmap spans 40 to 60.
            var y = args.RoundingRectangle.CenterY() - bitmapHeightWithPadding * 0.5f + _verticalPadding;
            
            args.Canvas.DrawBitmap(_bitmap, x, y, Paint);
        }

        public IDrawableItem ApplyResources(Resources resources)
        {
            return this;
        }

        public void SetBitmap(Bitmap bitmap)
        {
            _bitmap = bitmap;
            Width = _bitmap.Width;
            MinHeight = GetBitmapHeightWithPadding();
        }

        public void SetVerticalPadding(float verticalPadding)
        {
            _verticalPadding = verticalPadding;
            // Changing the padding changes the padded height, so MinHeight is computed again.
            MinHeight = GetBitmapHeightWithPadding();
        }

        private float GetBitmapHeightWithPadding() =>
            _bitmap == null ? _verticalPadding * 2 : _bitmap.Height + _verticalPadding * 2;
    }
}
