/*
 * Builds the three preset margin items, each tied to a different dimension resource. Each call
 * returns a new instance, whose width is resolved only when ApplyResources is called on it.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    internal static class MarginFactory
    {
        public static DrawableMargin CreateStandard()
        {
            return new DrawableMargin(2131099677);
        }

        public static DrawableMargin CreateSmall()
        {
            return new DrawableMargin(2131099676);
        }

        public static DrawableMargin CreateBig()
        {
            return new DrawableMargin(2131099672);
        }
    }
}
