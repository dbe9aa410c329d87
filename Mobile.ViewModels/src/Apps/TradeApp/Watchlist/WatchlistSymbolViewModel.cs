using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Watchlist;
using Mobile.LocalizedStrings;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// A watchlist row: the symbol's name, quotes, daily change and state; raises PropertyChanged when the symbol
    /// item behind it changes.
    /// </summary>
    public interface IWatchlistSymbolViewModelBase : System.ComponentModel.INotifyPropertyChanged
    {
        string SymbolName { get; }
        Quote? Bid { get; }
        Quote? Ask { get; }
        Quote? High { get; }
        Quote? Low { get; }
        SymbolState SymbolState { get; }
        decimal? PriceDeviationInPercentage { get; }
        decimal? PriceDeviationInPips { get; }
        ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }
        ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }

        /// <summary>Tells, in a dialog, what the symbol's state means (closed market, disabled trading...).</summary>
        IMobileCommand DescribeSymbolStateCommand { get; }
    }

    public class WatchlistSymbolViewModel : NotifyPropertyChangedBase, IWatchlistSymbolViewModelBase, IDisposable
    {
        private readonly IWatchlistSymbolWrapper _wrapper;
        private IWatchlistSymbolItem _item;

        public WatchlistSymbolViewModel(IWatchlistSymbolWrapper wrapper, INavigationService navigationService)
        {
            _wrapper = wrapper;
            DescribeSymbolStateCommand = new MobileCommand(() => navigationService.Navigate(
                new ModelessConfirmationDialogFragmentViewModel(navigationService, SymbolName, SymbolState.ToToolTip(), MobileStrings.OK, null)));
            _wrapper.SymbolItemChanged += OnSymbolItemChanged;
            Attach(wrapper.WatchlistSymbolItem);
        }

        public IWatchlistSymbolWrapper Wrapper => _wrapper;

        public string SymbolName => _item?.Name;
        public Quote? Bid => _item?.Bid;
        public Quote? Ask => _item?.Ask;
        public Quote? High => _item?.High;
        public Quote? Low => _item?.Low;
        public SymbolState SymbolState => _item?.SymbolState ?? SymbolState.Unknown;
        public TrendDirection AskDirection => _item?.AskDirection ?? default;
        public TrendDirection BidDirection => _item?.BidDirection ?? default;
        public decimal? PriceDeviationInPercentage => _item?.DailyChange?.Value?.PriceDeviationInPercentage;
        public decimal? PriceDeviationInPips => _item?.DailyChange?.Value?.PriceDeviationInPips;
        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage => new SymbolPriceDeviation(PriceDeviationInPercentage, SymbolState);
        public ISymbolPriceDeviation SymbolPriceDeviationInPips => new SymbolPriceDeviation(PriceDeviationInPips, SymbolState);
        public IMobileCommand DescribeSymbolStateCommand { get; }

        /// <summary>The spread in the quotes' format, or null while a side has no quote.</summary>
        public string Spread => Bid is { } bid && Ask is { } ask ? bid.DigitsInfo.FormatPrice(ask.Value - bid.Value) : null;

        private void Attach(IWatchlistSymbolItem item)
        {
            if (_item != null)
            {
                _item.QuotesChanged -= OnQuotesChanged;
                _item.SymbolStateChanged -= OnChanged;
                _item.AskDirectionChanged -= OnChanged;
                _item.BidDirectionChanged -= OnChanged;
            }
            _item = item;
            if (_item != null)
            {
                _item.QuotesChanged += OnQuotesChanged;
                _item.SymbolStateChanged += OnChanged;
                _item.AskDirectionChanged += OnChanged;
                _item.BidDirectionChanged += OnChanged;
            }
        }

        private void OnSymbolItemChanged()
        {
            Attach(_wrapper.WatchlistSymbolItem);
            OnChanged();
        }

        private void OnQuotesChanged(IQuoteChangedFlags flags) => OnChanged();

        // Every property is read from the item, so one notification for all (null name) refreshes the row.
        private void OnChanged() => RaisePropertyChanged(null);

        public void Dispose()
        {
            Attach(null);
            _wrapper.SymbolItemChanged -= OnSymbolItemChanged;
        }
    }
}
