/*
 * Converts between legacy trade commands and the side and order type they encode. ToTradeSide
 * reduces every buy or sell command to its side. The two ToTradeCommand overloads go the other
 * way. With a side alone they give the plain market command. With a side and a pending order type
 * they give the matching pending command.
 */
using System;
using Common.Domain.Legacy;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Extensions
{
    public static class TradeCommandExtensions
    {
        public static TradeSide ToTradeSide(this TradeCommand tradeCommand)
        {
            switch (tradeCommand)
            {
                case TradeCommand.Buy:
                case TradeCommand.BuyLimit:
                case TradeCommand.BuyStop:
                case TradeCommand.BuyStopLimit:
                case TradeCommand.BuyMarketOnOpen:
                    return TradeSide.Buy;
                case TradeCommand.Sell:
                case TradeCommand.SellLimit:
                case TradeCommand.SellStop:
                case TradeCommand.SellStopLimit:
                case TradeCommand.SellMarketOnOpen:
                    return TradeSide.Sell;
                // Commands with no buy or sell meaning throw ArgumentException, while the other
                // methods here throw ArgumentOutOfRangeException. That type derives from
                // ArgumentException, so catching ArgumentException covers every method.
                default:
                    throw new ArgumentException("Invalid trade command", nameof(tradeCommand));
            }
        }

        /// <summary>
        /// Although the parameter is named tradeCommand, it holds a side. Only Buy and Sell map,
        /// and they map to the market commands.
        /// </summary>
        public static TradeCommand ToTradeCommand(this TradeSide tradeCommand)
        {
            switch (tradeCommand)
            {
                case TradeSide.Buy:
                    return TradeCommand.Buy;
                case TradeSide.Sell:
                    return TradeCommand.Sell;
                default:
                    throw new ArgumentOutOfRangeException(nameof(tradeCommand));
            }
        }

        /// <summary>
        /// The side is checked first and then the order type, e.g. Sell with StopLimit gives
        /// SellStopLimit. Passing that result to ToTradeSide gives back Sell.
        /// </summary>
        public static TradeCommand ToTradeCommand(this TradeSide tradeCommand, PendingOrderType orderType)
        {
            switch (tradeCommand)
            {
                case TradeSide.Buy:
                    switch (orderType)
                    {
                        case PendingOrderType.Limit:
                            return TradeCommand.BuyLimit;
                        case PendingOrderType.Stop:
                            return TradeCommand.BuyStop;
                        case PendingOrderType.StopLimit:
                            return TradeCommand.BuyStopLimit;
                        case PendingOrderType.MarketOnOpen:
                            return TradeCommand.BuyMarketOnOpen;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(orderType));
                    }
                case TradeSide.Sell:
                    switch (orderType)
                    {
                        case PendingOrderType.Limit:
                            return TradeCommand.SellLimit;
                        case PendingOrderType.Stop:
                            return TradeCommand.SellStop;
                        case PendingOrderType.StopLimit:
                            return TradeCommand.SellStopLimit;
                        case PendingOrderType.MarketOnOpen:
                            return TradeCommand.SellMarketOnOpen;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(orderType));
                    }
                // An undefined side throws before the order type is examined.
                default:
                    throw new ArgumentOutOfRangeException(nameof(tradeCommand));
            }
        }
    }
}
