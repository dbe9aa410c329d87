/*
 * Fixed horizontal gap that draws nothing. Its Width stays null until ApplyResources reads it from
 * the dimension resource given at construction. MinHeight is never set.
 */
using Android.Content.Res;


namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    internal class DrawableMargin : IDrawableItem
    {
        private readonly int _dimensionId;

        public DrawableMargin(int dimensionId)
        {
            _dimensionId = dimensionId;
        }

        public float? MinHeight { get; }

        public float? Width { get; private set; }

        public void Draw(DrawingArgs args)
        {
        }

        public IDrawableItem ApplyResources(Resources resources)
        {
            Width = resources.GetDimension(_dimensionId);

            return this;
        }
    }
}
