/*
 * Reduces a trading ErrorCode to an OrderErrorType. Only the no-money and short-selling codes get
 * specific types.
 */
namespace Common.Domain.Extensions
{
    using Trading;
    using Trading.Orders;

    public static class OrderErrorTypeExtensions
    {
        public static OrderErrorType ToErrorType(this ErrorCode errorCode)
        {
            switch (errorCode)
            {
                case ErrorCode.TradeNoMoney:
                {
                    return OrderErrorType.TradeNoMoney;
                }

                case ErrorCode.ShortSellingNotAllowed:
                {
                    return OrderErrorType.ShortTradingNotAllowed;
                }

                // Every other code, including undefined values, becomes Unknown rather than
                // throwing.
                default:
                {
                    return OrderErrorType.Unknown;
                }
            }
        }
    }
}
