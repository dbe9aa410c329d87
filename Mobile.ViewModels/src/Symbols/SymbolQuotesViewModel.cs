using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols
{
    /// <summary>
    /// The live bid and ask of a symbol for the order screens; QuotesChanged is raised after the
    /// properties changed so the screen can recalculate prices that depend on them.
    /// </summary>
    public sealed class SymbolQuotesViewModel : NotifyPropertyChangedBase, IDisposable
    {
        private ISymbolQuotes _quotes;

        public SymbolQuotesViewModel(ISymbolQuotes quotes)
        {
            SetQuotes(quotes);
        }

        public Quote? Bid => _quotes?.Bid;

        public Quote? Ask => _quotes?.Ask;

        public Quote? High => _quotes?.High;

        public Quote? Low => _quotes?.Low;

        public decimal? Spread => _quotes?.Spread;

        public TrendDirection BidDirection => _quotes?.BidDirection ?? TrendDirection.Same;

        public TrendDirection AskDirection => _quotes?.AskDirection ?? TrendDirection.Same;

        /// <summary>"bid / ask" with the symbol's digits, a dash for a quote not received yet.</summary>
        public string BidAskDescription => $"{Format(Bid)} / {Format(Ask)}";

        public event Action QuotesChanged;

        public void SetQuotes(ISymbolQuotes quotes)
        {
            if (_quotes != null)
                _quotes.QuotesChanged -= OnQuotesChanged;
            _quotes = quotes;
            if (_quotes != null)
                _quotes.QuotesChanged += OnQuotesChanged;
            OnQuotesChanged(default);
        }

        private static string Format(Quote? quote) => quote?.GetFormattedPrice() ?? "-";

        private void OnQuotesChanged(QuoteType quoteType)
        {
            RaisePropertyChanged(nameof(Bid));
            RaisePropertyChanged(nameof(Ask));
            RaisePropertyChanged(nameof(High));
            RaisePropertyChanged(nameof(Low));
            RaisePropertyChanged(nameof(Spread));
            RaisePropertyChanged(nameof(BidDirection));
            RaisePropertyChanged(nameof(AskDirection));
            RaisePropertyChanged(nameof(BidAskDescription));
            QuotesChanged?.Invoke();
        }

        public void Dispose() => SetQuotes(null);
    }
}
