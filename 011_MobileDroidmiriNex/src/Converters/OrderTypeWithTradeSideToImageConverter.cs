/*
 * Turns a pending-order kind into a bitmap. GetResourceId picks a vector drawable id for each of
 * the six kinds, and BitmapCache.GetByVectorResourceId renders that id for the given context. The
 * class holds no instance members and is used through the static ToBitmap.
 */
using System;
using Android.Content;
using Android.Graphics;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using PendingOrderTypeWithTradeSide = Mobile.ViewModels.Chart.Trades.PendingOrders.PendingOrderTypeWithTradeSide;
using Mobile.Droid.miriNex.Views.Chart;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class OrderTypeWithTradeSideToImageConverter
    {
        /// <summary>
        /// An unknown kind throws from GetResourceId, so BitmapCache is never asked for a bitmap
        /// for it.
        /// </summary>
        public static Bitmap ToBitmap(Context context, PendingOrderTypeWithTradeSide value)
        {
            int resourceId = GetResourceId(value);

            return BitmapCache.GetByVectorResourceId(context, resourceId);
        }

        /// <summary>
        /// Six kinds map to five drawables, because two of the cases share one id.
        /// </summary>
        static int GetResourceId(PendingOrderTypeWithTradeSide value)
        {
            switch (value)
            {
                case PendingOrderTypeWithTradeSide.Buy:
                    return Resource.Drawable.ic_limitbuy_pendingorder;
                case PendingOrderTypeWithTradeSide.Sell:
                    return Resource.Drawable.ic_limitsell_pendingorder;
                case PendingOrderTypeWithTradeSide.BuyLimit:
                    // BuyLimit and SellLimit use the generic limit drawable, while Buy and Sell
                    // use limit-prefixed ones.
                    return Resource.Drawable.ic_limit_pendingorder;
                case PendingOrderTypeWithTradeSide.SellStop:
                    return Resource.Drawable.ic_stopsell_pendingorder;
                case PendingOrderTypeWithTradeSide.BuyStop:
                    return Resource.Drawable.ic_stopbuy_pendingorder;
                case PendingOrderTypeWithTradeSide.SellLimit:
                    return Resource.Drawable.ic_limit_pendingorder;
            }

            // Reached only by a value outside the six cases, for example an integer cast to the
            // enum; the exception carries that value.
            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }
}
