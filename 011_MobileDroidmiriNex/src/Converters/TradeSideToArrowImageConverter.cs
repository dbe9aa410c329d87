/*
 * Renders the chart arrow for a trade side as a bitmap. GetResourceId picks the buy or sell vector
 * drawable, and BitmapCache.GetByVectorResourceId turns it into a Bitmap for the given context.
 */
using System;
using Android.Content;
using Android.Graphics;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Views.Chart;

namespace Mobile.Droid.miriNex.Converters
{
    public static class TradeSideToArrowImageConverter
    {
        public static Bitmap ToBitmap(Context context, TradeSide tradeSide)
        {
            int resourceId = GetResourceId(tradeSide);

            return BitmapCache.GetByVectorResourceId(context, resourceId);
        }

        static int GetResourceId(TradeSide value)
        {
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.ic_chart_arrow_buy;
                
                case TradeSide.Sell:
                    return Resource.Drawable.ic_chart_arrow_sell;
                
                // Any side other than Buy and Sell throws, so BitmapCache is never asked for it.
                default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
