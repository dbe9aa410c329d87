/*
 * Reports the market data connection speed as Slow or Normal.
 */
namespace Common.Domain.Connection
{
    public interface IMarketDataConnectionSpeedMonitor
    {
        ConnectionSpeed ConnectionSpeed { get; }
    }
}
