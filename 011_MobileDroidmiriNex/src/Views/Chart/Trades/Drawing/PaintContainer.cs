/*
 * Holds an optional paint key and resolves the paint from the shared PaintCache on each request.
 * It returns null until a key is set. Replacing the key changes what the next GetPaint returns.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    internal class PaintContainer
    {
        public PaintKey? Key { get; private set; }

        public Paint GetPaint()
        {
            if (!Key.HasValue)
                return null;

            return PaintCache.Instance.GetImmutablePaint(Key.Value);
        }

        public void SetPaintKey(in PaintKey paintKey)
        {
            Key = paintKey;
        }
    }
}
