using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    /// <summary>One level of the depth of market: the bid and the ask at the same depth.</summary>
    public interface IMarketDepthItemViewModel
    {
        MarketDepthSideViewModel BidViewModel { get; }

        MarketDepthSideViewModel AskViewModel { get; }
    }

    /// <summary>One side of a depth level: its price, its volume and the volume's share of the side's largest.</summary>
    public sealed class MarketDepthSideViewModel
    {
        public MarketDepthSideViewModel(Quote? price, decimal? volume, decimal? maxVolume)
        {
            Price = price;
            Volume = volume?.ToString("#,0.##");
            RatioBetweenVolumeAndMaxVolume = volume == null || maxVolume == null || maxVolume.Value <= 0 ? (decimal?)null : volume.Value / maxVolume.Value;
        }

        public Quote? Price { get; }

        public string Volume { get; }

        public decimal? RatioBetweenVolumeAndMaxVolume { get; }
    }

    public sealed class MarketDepthItemViewModel : IMarketDepthItemViewModel
    {
        public MarketDepthItemViewModel(MarketDepthSideViewModel bid, MarketDepthSideViewModel ask)
        {
            BidViewModel = bid;
            AskViewModel = ask;
        }

        public MarketDepthSideViewModel BidViewModel { get; }

        public MarketDepthSideViewModel AskViewModel { get; }
    }
}
