/*
 * Chooses the order icon for a trade side and order type pair. The side is checked first and
 * selects one of two per-side switches; the order type then picks the icon within it. An unknown
 * side throws. An order type outside Limit, Stop and StopLimit falls back to that side's market
 * icon, the same ids TradeSideToImageIdConverter returns.
 */
using System;
using Core.Binding.Converters;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideAndOrderTypeToImageIdConverter : ValueConverter<TradeSideAndOrderType, int>
    {
        public static readonly TradeSideAndOrderTypeToImageIdConverter Instance = new TradeSideAndOrderTypeToImageIdConverter();
        
        /// <summary>
        /// Both fields are read once. The binding parameter plays no part in the choice.
        /// </summary>
        protected override int TypedConvert(TradeSideAndOrderType value, object parameter)
        {
            var tradeSide = value.TradeSide;
            var orderType = value.OrderType;
            
            switch (tradeSide)
            {
                case TradeSide.Buy:
                    return GetImageIdForBuy(orderType);
                
                case TradeSide.Sell:
                    return GetImageIdForSell(orderType);

                default:
                    // The exception reports the whole TradeSideAndOrderType, not only the side, so
                    // the order type shows up in the error too.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
        
        static int GetImageIdForSell(OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Limit:
                    return Resource.Drawable.ic_order_buytolimit_mirrored;
                case OrderType.Stop:
                    return Resource.Drawable.ic_order_selltostop_mirrored;
                case OrderType.StopLimit:
                    return Resource.Drawable.ic_order_selltostoplimit_mirrored;
                // Any order type other than the three above lands here, so a new order type gets
                // the market icon for Sell without throwing.
                default:
                    return Resource.Drawable.ic_order_selltomarket_mirrored;
            }
        }

        static int GetImageIdForBuy(OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Limit:
                    return Resource.Drawable.ic_order_buytolimit;
                case OrderType.Stop:
                    return Resource.Drawable.ic_order_buytostop_mirrored;
                case OrderType.StopLimit:
                    return Resource.Drawable.ic_order_buytostoplimit;
                // Buy falls back the same way, so a Buy with an unlisted order type shows the
                // market icon.
                default:
                    return Resource.Drawable.ic_order_buytomarket;
            }
        }
    }
}
