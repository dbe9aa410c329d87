/*
 * Turns a deals repository into the history tab: one row per deal, newest first, plus the summed
 * realized P&L. Every repository change rebuilds the whole list. Rows are built on whichever
 * thread raises the event, then swapped into the UI-thread collection on the UI thread. Tapping a
 * row opens a details page that uses the same repository for its loading state. The tab owns the
 * repository and disposes it.
 */
using System;
using System.Linq;
using Common.Domain.Copy;
using Common.Domain.Copy.StrategyProviders.History;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Core.Binding.Core;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Controls.Loading;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
    /// <summary>A closing deal of a strategy or an investment.</summary>
    public interface ICopyDealViewModel
    {
        TradeSide Side { get; }
        string SymbolName { get; }
        IValueViewModel<string> FormattedSize { get; }
        decimal? NetPL { get; }
        IValueViewModel<DateTime?> OpeningTime { get; }
        IValueViewModel<DateTime?> ClosingTime { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }

    /// <summary>
    /// One list row over a deal. Size text and times are captured at construction; side, symbol,
    /// size and P&amp;L read the deal on each access.
    /// </summary>
    public sealed class CopyDealViewModel : ICopyDealViewModel, IStrategyProviderDealViewModel
    {
        public CopyDealViewModel(ICopyDeal deal, ISymbolRepository symbols, Action<ICopyDeal> showDetails)
        {
            Deal = deal;
            // Size is formatted in lots through the symbol repository; the symbol name is null
            // when the deal has no symbol.
            FormattedSize = CopyFormat.Lots(symbols, deal.Symbol?.Name, deal.FilledVolume);
            // Null when the deal carries no close-position detail.
            OpeningTime = new ValueViewModel<DateTime?>(deal.ClosePositionDetail?.PositionOpenTime);
            ClosingTime = new ValueViewModel<DateTime?>(deal.ExecutionTime);
            // The row only reports the tap; the tab decides which page to open.
            ShowDetailsCommand = new MobileCommand(() => showDetails(deal));
        }

        public ICopyDeal Deal { get; }
        public TradeSide Side => Deal.TradeSide;
        public string SymbolName => Deal.Symbol?.Name;
        public IValueViewModel<string> FormattedSize { get; }
        public decimal Size => Deal.FilledVolume;
        /// <summary>In the deals' money digits (the close detail names none).</summary>
        public decimal? NetPL => CopyFormat.RoundedMoney(Deal.NetProfit, CopyMessageConverter.DefaultMoneyDigits);
        public IValueViewModel<DateTime?> OpeningTime { get; }
        public IValueViewModel<DateTime?> ClosingTime { get; }
        public IMobileCommand ShowDetailsCommand { get; }
    }

    public interface ICopyDealsHistoryTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<ICopyDealViewModel> Items { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        IValueViewModel<decimal> RealizedPL { get; }
    }

    /// <summary>The closed deals, newest first, with their total realized P&amp;L in the footer.</summary>
    public sealed class CopyDealsHistoryTabViewModel : NotifyPropertyChangedBase, ICopyDealsHistoryTabViewModel, IStrategyProviderHistoryTabViewModel, IDisposable
    {
        private readonly ICopyDealsRepository _repository;
        private readonly INavigationService _navigationService;
        private readonly ISymbolRepository _symbols;
        private readonly IUIThreadDispatcher _uiThread;
        private readonly UIThreadCollection<ICopyDealViewModel> _items = new UIThreadCollection<ICopyDealViewModel>();
        private readonly ValueViewModel<decimal> _realizedPL = new ValueViewModel<decimal>();
        private readonly LoadingStatusViewModel _loadingStatus;

        public CopyDealsHistoryTabViewModel(ICopyDealsRepository repository, INavigationService navigationService, ISymbolRepository symbols, IUIThreadDispatcher uiThread)
        {
            _uiThread = uiThread;
            _repository = repository;
            _navigationService = navigationService;
            _symbols = symbols;
            // The tab's loading indicator follows the repository's loading state.
            _loadingStatus = new LoadingStatusViewModel(repository);
            // Subscribed before the first Rebuild, so a change that arrives between the two is not
            // missed.
            _repository.Items.Changed += Rebuild;
            Rebuild();
        }

        public string Title => MobileStrings.History;
        public IUIThreadCollection<ICopyDealViewModel> Items => _items;
        public ILoadingStatusViewModel LoadingStatusViewModel => _loadingStatus;
        public IValueViewModel<decimal> RealizedPL => _realizedPL;

        /// <summary>The deals are read where the repository raises; the list the view lays out changes on the UI thread.</summary>
        private void Rebuild()
        {
            // Sorting and row creation happen on the raising thread: deals executed at 09:00 and
            // 11:00 list the 11:00 one first.
            var rows = _repository.Items.OrderByDescending(d => d.ExecutionTime)
                                  .Select(deal => new CopyDealViewModel(deal, _symbols, d => _navigationService.Navigate(new CopyDealDetailsPageViewModel(d, _repository)))).ToList();
            // Not awaited, so the swap may run on the UI thread after this method has returned.
            _uiThread.ExecuteAsync(() =>
            {
                // A rebuild's Clear and Adds run in one UI-thread action, so the view sees either
                // the old rows or the new ones.
                _items.Clear();
                foreach (var row in rows)
                    _items.Add(row);
            });
            // Sums every deal's NetProfit (0 for an empty repository) and rounds to the default
            // money digits; 10.004 and -2.001 sum to 8.003 before rounding. The total is set right
            // away, so it can update before the rows do.
            _realizedPL.Value = CopyFormat.RoundedMoney(_repository.Items.Sum(d => d.NetProfit), CopyMessageConverter.DefaultMoneyDigits).Value;
        }

        public void Dispose()
        {
            // Unsubscribes before disposing; the repository belongs to the tab and is disposed
            // with it.
            _repository.Items.Changed -= Rebuild;
            _loadingStatus.Dispose();
            _repository.Dispose();
        }
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails
{
    public interface ICopyDealDetailsPageViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        bool IsLoading { get; }
        Mobile.ViewModels.DealDetails.Symbol.IDealDetailsSymbolCardViewModel SymbolCardViewModel { get; }
        Mobile.ViewModels.DealDetails.Volume.IDealDetailsVolumeCardViewModel VolumeCardViewModel { get; }
        Mobile.ViewModels.DealDetails.Price.IDealDetailsPriceCardViewModel PriceCardViewModel { get; }
        Mobile.ViewModels.DealDetails.Time.IDealDetailsTimeCardViewModel TimeCardViewModel { get; }
        Mobile.ViewModels.DealDetails.ResultsAndFee.IDealDetailsResultsAndFeeCardViewModel ResultsAndFeeCardViewModel { get; }
        Mobile.ViewModels.DealDetails.Info.IDealDetailsInfoCardViewModel InfoCardViewModel { get; }
    }

    /// <summary>A closed deal's details page; loading while the deals are asked for again.</summary>
    public sealed class CopyDealDetailsPageViewModel : NotifyPropertyChangedBase, ICopyDealDetailsPageViewModel
    {
        /// <summary>
        /// One cards object serves all six card properties below.
        /// </summary>
        private readonly CopyDealDetailsCards _cards;
        private readonly Common.Domain.Repositories.ILoadingStatusProvider _deals;

        public CopyDealDetailsPageViewModel(ICopyDeal deal, Common.Domain.Repositories.ILoadingStatusProvider deals)
        {
            Deal = deal;
            _deals = deals;
            _cards = new CopyDealDetailsCards(deal);
            // Passes on the repository's loading changes, so the page shows loading while the
            // deals are fetched again.
            _deals.IsLoadingChanged += () => RaisePropertyChanged(nameof(IsLoading));
        }

        public ICopyDeal Deal { get; }
        public string AnalyticScreenId => "Copy.DealDetails";
        public bool IsLoading => _deals.IsLoading;
        public Mobile.ViewModels.DealDetails.Symbol.IDealDetailsSymbolCardViewModel SymbolCardViewModel => _cards;
        public Mobile.ViewModels.DealDetails.Volume.IDealDetailsVolumeCardViewModel VolumeCardViewModel => _cards;
        public Mobile.ViewModels.DealDetails.Price.IDealDetailsPriceCardViewModel PriceCardViewModel => _cards;
        public Mobile.ViewModels.DealDetails.Time.IDealDetailsTimeCardViewModel TimeCardViewModel => _cards;
        public Mobile.ViewModels.DealDetails.ResultsAndFee.IDealDetailsResultsAndFeeCardViewModel ResultsAndFeeCardViewModel => _cards;
        public Mobile.ViewModels.DealDetails.Info.IDealDetailsInfoCardViewModel InfoCardViewModel => _cards;
    }
}
