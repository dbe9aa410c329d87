/*
 * Derives an order's entry price from its limit and stop prices.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Core.Connection.Protobuf.Server.Extensions
{
    public static class ProtoOrderExtensions
    {
        public static double GetEntryPrice(this ProtoOrder protoOrder)
        {
            double entryPrice = 0;

            if (protoOrder.ShouldSerializeLimitPrice())
            {
                entryPrice = protoOrder.LimitPrice;
            }

            // Runs after the limit check, so the stop price wins when both are set (limit 1.1,
            // stop 1.2 gives 1.2); with neither set the result is 0.
            if (protoOrder.ShouldSerializeStopPrice())
            {
                entryPrice = protoOrder.StopPrice;
            }

            return entryPrice;
        }
    }
}
