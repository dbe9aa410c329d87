using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// A symbol's name, live prices and status for its trade panels; the day's change is the bid's
    /// distance from the day's open, in pips and in percent.
    /// </summary>
    public sealed class SymbolInfoViewModel : NotifyPropertyChangedBase, IDisposable
    {
        private readonly ISymbol _symbol;
        private readonly IValueSourcePerDependency<ISymbolStatus> _status;

        public SymbolInfoViewModel(ISymbol symbol, IValueSourcePerDependency<ISymbolStatus> status)
        {
            _symbol = symbol;
            _status = status;
            _symbol.QuotesChanged += OnQuotesChanged;
            if (_status != null)
                _status.Invalidated += OnStatusInvalidated;
        }

        public string Name => _symbol.Name;

        public string Description => _symbol.Description;

        public Quote? Bid => _symbol.Bid;

        public Quote? Ask => _symbol.Ask;

        public Quote? High => _symbol.High;

        public Quote? Low => _symbol.Low;

        public TrendDirection BidDirection => _symbol.BidDirection;

        public TrendDirection AskDirection => _symbol.AskDirection;

        public ISymbolStatus Status => _status?.Value;

        public decimal? PriceDeviationInPips => _symbol.Bid == null || _symbol.Open == null || _symbol.DigitsInfo == null ? (decimal?)null
            : Math.Round((_symbol.Bid.Value.Value - _symbol.Open.Value) / _symbol.DigitsInfo.PipSize, 1);

        public decimal? PriceDeviationInPercentage => _symbol.Bid == null || _symbol.Open == null || _symbol.Open.Value == 0 ? (decimal?)null
            : Math.Round((_symbol.Bid.Value.Value - _symbol.Open.Value) / _symbol.Open.Value * 100, 2);

        private void OnQuotesChanged(QuoteType quoteType) => RaisePropertyChanged(string.Empty);

        private void OnStatusInvalidated() => RaisePropertyChanged(nameof(Status));

        public void Dispose()
        {
            _symbol.QuotesChanged -= OnQuotesChanged;
            if (_status != null)
            {
                _status.Invalidated -= OnStatusInvalidated;
                _status.Dispose();
            }
        }
    }
}
