using System;
using Common.Domain.Connection;
using Common.Domain.Symbols.Trend;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// Writes the trading server's spot events into the live symbols: bid and ask with their trend, the day's open,
    /// high and low, the spread and the ready state, then tells the symbol's listeners which prices changed.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IQuotesUpdatingService))]
    public class QuotesUpdatingService : IQuotesUpdatingService
    {
        /// <summary>
        /// Prices of ProtoSpotEvent and ProtoTrendbar are whole numbers in hundred-thousandths (part 007 gives no scale;
        /// chosen here and used by the server stand-in too).
        /// </summary>
        public const decimal PriceScale = 100000m;

        private readonly IServerCommunicator _communicator;
        private readonly SymbolRepository _symbols;
        private readonly ITrendDirectionCalculator _trendDirectionCalculator;
        private IDisposable _callback;

        public QuotesUpdatingService(IServerCommunicator communicator, SymbolRepository symbols, ITrendDirectionCalculator trendDirectionCalculator)
        {
            _communicator = communicator;
            _symbols = symbols;
            _trendDirectionCalculator = trendDirectionCalculator;
        }

        public event Action<ISpotQuote> BeforeQuotesChanged;
        public event Action<AfterQuotesChangedEventArgs> AfterQuotesChanged;

        public void EnsureInitialized() => _callback ??= _communicator.RegisterCallback<ProtoSpotEvent>((spot, _) => OnSpot(spot));

        public static decimal? Price(bool present, ulong value) => present ? value / PriceScale : (decimal?) null;

        private void OnSpot(ProtoSpotEvent spot)
        {
            if (!_symbols.TryGetLoaded(spot.SymbolId, out var symbol))
                return;
            var quote = new SpotQuote(spot.SymbolId, Price(spot.ShouldSerializeBid(), spot.Bid), Price(spot.ShouldSerializeAsk(), spot.Ask), null,
                Price(spot.ShouldSerializeHigh(), spot.High), Price(spot.ShouldSerializeLow(), spot.Low), spot.ShouldSerializeTimestamp() ? spot.Timestamp : (long?) null);
            BeforeQuotesChanged.Raise(quote);

            var flags = new QuoteChangedFlags();
            if (quote.Bid is { } bid && symbol.Bid?.Value != bid)
            {
                var newBid = new Quote(symbol.DigitsInfo, bid);
                symbol.UpdateBid(newBid, _trendDirectionCalculator.CalculateTrendDirection(symbol.Bid, newBid));
                flags.WasBidChanged = true;
            }
            if (quote.Ask is { } ask && symbol.Ask?.Value != ask)
            {
                var newAsk = new Quote(symbol.DigitsInfo, ask);
                symbol.UpdateAsk(newAsk, _trendDirectionCalculator.CalculateTrendDirection(symbol.Ask, newAsk));
                flags.WasAskChanged = true;
            }
            if (quote.High is { } high && symbol.High?.Value != high)
            {
                symbol.UpdateHigh(high);
                flags.WasHighChanged = true;
            }
            if (quote.Low is { } low && symbol.Low?.Value != low)
            {
                symbol.UpdateLow(low);
                flags.WasLowChanged = true;
            }
            // The day's open is the session close the event carries (the previous day's last price).
            if (spot.ShouldSerializeSessionClose() && symbol.Open != spot.SessionClose / PriceScale)
            {
                symbol.UpdateOpen(spot.SessionClose / PriceScale);
                flags.WasOpenChanged = true;
            }

            symbol.RecalculateSpread();
            symbol.UpdateIsReady();
            if (flags.WasAnyQuoteChanged)
                symbol.RaiseQuotesChangedEvent(flags);
            AfterQuotesChanged.Raise(new AfterQuotesChangedEventArgs(quote, flags));
        }
    }
}
