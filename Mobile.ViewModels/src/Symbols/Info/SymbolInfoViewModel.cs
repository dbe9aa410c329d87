using System;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.Trend;
using Common.Domain.CId.Watchlist;
using Common.Domain.ValueSources;
using Common.Domain.Watchlist;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Services.Navigation;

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
        private readonly ICurrentWatchlistRepository _watchlists;

        /// <param name="watchlists">The current watchlist the star tells membership of; null where the screen has none.</param>
        /// <param name="manageInWatchlists">Opens the watchlists to add or remove the symbol; null: the star does nothing.</param>
        /// <param name="describeSymbolState">Tells the user why the symbol is (not) tradable; null: the status icon does nothing.</param>
        public SymbolInfoViewModel(ISymbol symbol, IValueSourcePerDependency<ISymbolStatus> status, ICurrentWatchlistRepository watchlists = null,
                                   Action manageInWatchlists = null, Action describeSymbolState = null)
        {
            _symbol = symbol;
            _status = status;
            _watchlists = watchlists;
            _symbol.QuotesChanged += OnQuotesChanged;
            if (_status != null)
                _status.Invalidated += OnStatusInvalidated;
            if (_watchlists != null)
            {
                _watchlists.CurrentChanged += OnWatchlistChanged;
                _watchlists.SymbolsChanged += OnWatchlistChanged;
            }
            ManageSymbolInWatchlistsCommand = new MobileCommand(() => manageInWatchlists?.Invoke(), () => manageInWatchlists != null);
            DescribeSymbolStateCommand = new MobileCommand(() => describeSymbolState?.Invoke(), () => describeSymbolState != null);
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

        public ISymbolPriceDeviation SymbolPriceDeviationInPips => new SymbolPriceDeviation(PriceDeviationInPips, Status?.SymbolState ?? SymbolState.Unknown);

        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage => new SymbolPriceDeviation(PriceDeviationInPercentage, Status?.SymbolState ?? SymbolState.Unknown);

        /// <summary>Whether the symbol is in the watchlist the user has selected.</summary>
        public bool IsBelongsToCurrentWatchlist => _watchlists?.Current?.Symbols?.Contains(_symbol.Name) == true;

        /// <summary>True where the screen can show and change the symbol's watchlist membership.</summary>
        public bool IsWatchlistSupported => _watchlists != null;

        public IMobileCommand ManageSymbolInWatchlistsCommand { get; }

        public IMobileCommand DescribeSymbolStateCommand { get; }

        private void OnWatchlistChanged() => RaisePropertyChanged(nameof(IsBelongsToCurrentWatchlist));

        private void OnQuotesChanged(QuoteType quoteType) => RaisePropertyChanged(string.Empty);

        private void OnStatusInvalidated() => RaisePropertyChanged(nameof(Status));

        public void Dispose()
        {
            _symbol.QuotesChanged -= OnQuotesChanged;
            if (_watchlists != null)
            {
                _watchlists.CurrentChanged -= OnWatchlistChanged;
                _watchlists.SymbolsChanged -= OnWatchlistChanged;
            }
            if (_status != null)
            {
                _status.Invalidated -= OnStatusInvalidated;
                _status.Dispose();
            }
        }
    }

    /// <summary>Makes a symbol's info for its trade panels (overview, chart's trade sheet).</summary>
    public interface ISymbolInfoViewModelFactory
    {
        SymbolInfoViewModel Create(ISymbol symbol);
    }

    /// <summary>
    /// The star tells and toggles the symbol's place in the current watchlist (a watchlist the user cannot edit, the
    /// popular markets, stays as it is); the status icon opens the dialog that a watchlist row's does.
    /// </summary>
    [Export(typeof(ISymbolInfoViewModelFactory))]
    public sealed class SymbolInfoViewModelFactory : ISymbolInfoViewModelFactory
    {
        private readonly ISymbolStatusHeavyValueSourceFactory _statusFactory;
        private readonly ICurrentWatchlistRepository _watchlists;
        private readonly IWatchlistManagerService _manager;
        private readonly INavigationService _navigation;
        private readonly IMainThreadDispatcher _mainThread;

        public SymbolInfoViewModelFactory(ISymbolStatusHeavyValueSourceFactory statusFactory, ICurrentWatchlistRepository watchlists,
                                          IWatchlistManagerService manager, INavigationService navigation, IMainThreadDispatcher mainThread)
        {
            _mainThread = mainThread;
            _statusFactory = statusFactory;
            _watchlists = watchlists;
            _manager = manager;
            _navigation = navigation;
        }

        public SymbolInfoViewModel Create(ISymbol symbol)
        {
            var status = _statusFactory.Create(symbol);
            // The watchlists are edited on the main thread, where their saves' replies come (as the edit screen does).
            return new SymbolInfoViewModel(symbol, status, _watchlists, () => _mainThread.ExecuteAsync(() =>
            {
                if (!(_watchlists.Current is IDynamicWatchlistModel watchlist) || !watchlist.IsEditable)
                    return;
                if (watchlist.Symbols?.Contains(symbol.Name) == true)
                    _manager.RemoveSymbolFromWatchlist(watchlist, symbol.Name);
                else
                    _manager.AddSymbolToWatchlist(watchlist, symbol.Name);
            }), () => _navigation.Navigate(new ModelessConfirmationDialogFragmentViewModel(_navigation, symbol.Name,
                (status.Value?.SymbolState ?? SymbolState.Unknown).ToToolTip(), MobileStrings.OK, null)));
        }
    }

    /// <summary>A day's change of a symbol with the symbol's state (a closed or disabled symbol shows it greyed).</summary>
    public interface ISymbolPriceDeviation
    {
        decimal? Value { get; }

        SymbolState SymbolState { get; }
    }

    public sealed class SymbolPriceDeviation : ISymbolPriceDeviation
    {
        public SymbolPriceDeviation(decimal? value, SymbolState symbolState)
        {
            Value = value;
            SymbolState = symbolState;
        }

        public decimal? Value { get; }

        public SymbolState SymbolState { get; }
    }
}
