/*
 * Turns a repository of a strategy's open positions into list rows, newest first, with paging and
 * a details page per row. The repository's Changed, IsReadyChanged and ReadyToLoadMore events
 * drive three things: a full rebuild of the rows, the readiness property and the load-more
 * command's enabled state. Rows are built on the thread that raised the event and then copied into
 * the bound collection on the UI thread. The tab owns the repository and disposes it, while each
 * details page shares it to show a loading state.
 */
using System;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Copy;
using Core.Binding.Core;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Positions
{
    /// <summary>An open position of a strategy.</summary>
    public interface ICIdPositionViewModel
    {
        string SymbolName { get; }
        TradeSide TradeSide { get; }
        IValueViewModel<string> FormattedSize { get; }
        decimal? Profit { get; }
        decimal EntryPrice { get; }
        DateTime OpenDateTime { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }

    /// <summary>
    /// One row: it reads symbol, side, profit, price and open time from the position on each get,
    /// while the formatted size is built once.
    /// </summary>
    public sealed class CIdPositionViewModel : ICIdPositionViewModel
    {
        public CIdPositionViewModel(ICIdPosition position, ISymbolRepository symbols, Action<ICIdPosition, IValueViewModel<string>> showDetails)
        {
            Position = position;
            // The size in lots is computed here from the symbol name and volume, and the same
            // value object is handed to the details page so that both show one size.
            FormattedSize = CopyFormat.Lots(symbols, position.SymbolInfo?.Name, position.Volume);
            // Passes the position and this row's size to the callback, which the tab uses to open
            // the details page.
            ShowDetailsCommand = new MobileCommand(() => showDetails(position, FormattedSize));
        }

        public ICIdPosition Position { get; }
        public string SymbolName => Position.SymbolInfo?.Name;
        public TradeSide TradeSide => Position.TradeSide;
        public IValueViewModel<string> FormattedSize { get; }
        /// <summary>
        /// Gross profit is rounded by CopyFormat to the position's own money digits.
        /// </summary>
        public decimal? Profit => CopyFormat.RoundedMoney(Position.GrossProfit, Position.MoneyDigits);
        /// <summary>
        /// With no symbol info or no digits, the price is rounded to 5 digits.
        /// </summary>
        public decimal EntryPrice => PositionViewModel.WithDigits(Position.EntryPrice, Position.SymbolInfo?.DigitsInfo?.Digits ?? 5);
        public DateTime OpenDateTime => Position.OpenDateTime;
        public IMobileCommand ShowDetailsCommand { get; }
    }

    public interface ICopyPositionsTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<ICIdPositionViewModel> Positions { get; }
        IMobileCommand LoadMoreCommand { get; }
        bool IsReady { get; }
    }

    /// <summary>A strategy's open positions, page by page as the list is scrolled to its end.</summary>
    public sealed class CopyPositionsTabViewModel : NotifyPropertyChangedBase, ICopyPositionsTabViewModel, StrategyProviders.Details.Tabs.Positions.IStrategyProviderPositionsTabViewModel, IDisposable
    {
        private readonly ICopyStrategyProviderPositionRepository _repository;
        private readonly INavigationService _navigationService;
        private readonly ISymbolRepository _symbols;
        private readonly IUIThreadDispatcher _uiThread;
        /// <summary>
        /// The collection the view binds to; it is cleared and refilled only inside the UI-thread
        /// callback in Rebuild.
        /// </summary>
        private readonly UIThreadCollection<ICIdPositionViewModel> _positions = new UIThreadCollection<ICIdPositionViewModel>();
        private readonly MobileCommand _loadMoreCommand;

        public CopyPositionsTabViewModel(ICopyStrategyProviderPositionRepository repository, INavigationService navigationService, ISymbolRepository symbols,
                                         IUIThreadDispatcher uiThread)
        {
            _uiThread = uiThread;
            _repository = repository;
            _navigationService = navigationService;
            _symbols = symbols;
            // LoadMore is enabled only when the repository is ready and reports more pages; the
            // predicate is re-checked when ReadyToLoadMore or IsReadyChanged fires.
            _loadMoreCommand = new MobileCommand(_repository.LoadMore, () => _repository.IsReady && _repository.CanLoadMore);
            // Any change to the repository's items rebuilds the whole list.
            _repository.Items.Changed += Rebuild;
            _repository.IsReadyChanged += OnReadyChanged;
            _repository.ReadyToLoadMore += _loadMoreCommand.RaiseCanExecuteChanged;
            // Builds rows for any items the repository already holds before the first event
            // arrives.
            Rebuild();
        }

        public string Title => MobileStrings.Positions;
        public IUIThreadCollection<ICIdPositionViewModel> Positions => _positions;
        public IMobileCommand LoadMoreCommand => _loadMoreCommand;
        public bool IsReady => _repository.IsReady;

        /// <summary>
        /// Readiness feeds the IsReady binding, the load-more predicate and the rows, so all three
        /// are refreshed together.
        /// </summary>
        private void OnReadyChanged()
        {
            RaisePropertyChanged(nameof(IsReady));
            _loadMoreCommand.RaiseCanExecuteChanged();
            Rebuild();
        }

        /// <summary>The positions are read where the repository raises; the list the view lays out changes on the UI thread.</summary>
        private void Rebuild()
        {
            // Sorts newest first and creates fresh row view models each time; each row's callback
            // navigates to a details page that gets the repository as its ready-status source. The
            // list is materialized here so that the UI-thread callback only copies finished rows.
            var rows = _repository.Items.OrderByDescending(p => p.OpenDateTime)
                                  .Select(position => new CIdPositionViewModel(position, _symbols, (p, size) => _navigationService.Navigate(new CIdPositionDetailsPageViewModel(p, size, _repository)))).ToList();
            _uiThread.ExecuteAsync(() =>
            {
                // Clear then Add replaces the whole list without diffing, so a rebuild with the
                // same items still replaces every row.
                _positions.Clear();
                foreach (var row in rows)
                    _positions.Add(row);
            });
        }

        public void Dispose()
        {
            // Detaches all three handlers before disposing the repository, which this tab owns.
            _repository.Items.Changed -= Rebuild;
            _repository.IsReadyChanged -= OnReadyChanged;
            _repository.ReadyToLoadMore -= _loadMoreCommand.RaiseCanExecuteChanged;
            _repository.Dispose();
        }
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info
{
    public interface ICIdPositionDetailsInfoCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string PositionId { get; }
        string SymbolTitle { get; }
        string SymbolName { get; }
        string CurrentQuantityTitle { get; }
        IValueViewModel<string> CurrentQuantity { get; }
        string CreatedTime { get; }
        string EntryPrice { get; }
        string CurrentDirection { get; }
        string LastModifiedTime { get; }
    }

    /// <summary>
    /// Formats a position's id, symbol, size, times, price and side as text for the details page;
    /// values are read from the position on each get.
    /// </summary>
    public sealed class CIdPositionDetailsInfoCardViewModel : NotifyPropertyChangedBase, ICIdPositionDetailsInfoCardViewModel
    {
        /// <summary>
        /// Twenty-four-hour time, then day, month and year separated by dots; used for both the
        /// created and last-modified times.
        /// </summary>
        private const string TimeFormat = "HH:mm:ss dd.MM.yyyy";
        private readonly ICIdPosition _position;

        /// <summary>The quantity is the row's, in lots.</summary>
        public CIdPositionDetailsInfoCardViewModel(ICIdPosition position, IValueViewModel<string> quantity)
        {
            _position = position;
            CurrentQuantity = quantity;
        }

        public string PositionId => _position.PositionId.ToString();
        public string SymbolTitle => MobileStrings.Symbol;
        public string SymbolName => _position.SymbolInfo?.Name;
        public string CurrentQuantityTitle => MobileStrings.Quantity;
        public IValueViewModel<string> CurrentQuantity { get; }
        public string CreatedTime => _position.OpenDateTime.ToString(TimeFormat);
        /// <summary>
        /// Formats the price with the symbol's digit info when it is known; otherwise it falls back
        /// to the decimal's default ToString.
        /// </summary>
        public string EntryPrice => _position.SymbolInfo?.DigitsInfo?.FormatPrice(_position.EntryPrice) ?? _position.EntryPrice.ToString();
        /// <summary>
        /// The direction is the TradeSide enum name as it stands.
        /// </summary>
        public string CurrentDirection => _position.TradeSide.ToString();
        public string LastModifiedTime => _position.LastUpdatedDateTime.ToString(TimeFormat);
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss
{
    public interface ICIdPositionDetailsUnrealizedPnLViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string UnrealizedSwapsTitle { get; }
        string Swap { get; }
        string BrokerCommission { get; }
        string FollowerCommission { get; }
        string PartnerCommission { get; }
        string GrossProfit { get; }
        string NetProfit { get; }
    }

    /// <summary>The position's unrealized money: net P&amp;L is gross profit plus swap and all commissions (charges are negative).</summary>
    public sealed class CIdPositionDetailsUnrealizedPnLViewModel : NotifyPropertyChangedBase, ICIdPositionDetailsUnrealizedPnLViewModel
    {
        private readonly ICIdPosition _position;

        public CIdPositionDetailsUnrealizedPnLViewModel(ICIdPosition position)
        {
            _position = position;
        }

        public string UnrealizedSwapsTitle => MobileStrings.Swap;
        public string Swap => Money(_position.Swap);
        public string BrokerCommission => Money(_position.Commission);
        public string FollowerCommission => Money(_position.MirroringCommission);
        public string PartnerCommission => Money(_position.IntroducingBrokerCommission);
        public string GrossProfit => Money(_position.GrossProfit);

        /// <summary>
        /// Net profit is shown only when gross profit is known; a missing swap or commission counts
        /// as zero. For example, gross 100, swap -2, commission -1.5, follower commission unknown
        /// and partner commission -0.5 give 96.
        /// </summary>
        public string NetProfit => _position.GrossProfit == null ? "-" : Money(_position.GrossProfit + (_position.Swap ?? 0) + (_position.Commission ?? 0)
            + (_position.MirroringCommission ?? 0) + (_position.IntroducingBrokerCommission ?? 0));

        /// <summary>
        /// Every money field shows a dash for an unknown value; otherwise it shows CopyFormat's
        /// money text with the position's money digits.
        /// </summary>
        private string Money(decimal? value) => value == null ? "-" : CopyFormat.Money(value, _position.MoneyDigits);
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details
{
    public interface ICIdPositionDetailsPageViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        bool IsLoading { get; }
        ICIdPositionDetailsInfoCardViewModel InfoCardViewModel { get; }
        ICIdPositionDetailsUnrealizedPnLViewModel UnrealizedProfitAndLossViewModel { get; }
    }

    /// <summary>Details of a strategy's open position; loading while the strategy's positions are asked for again.</summary>
    public sealed class CIdPositionDetailsPageViewModel : NotifyPropertyChangedBase, ICIdPositionDetailsPageViewModel
    {
        /// <summary>
        /// The strategy's positions repository, seen here only through its ready status.
        /// </summary>
        private readonly Common.Domain.Application.Ready.IReadyStatusProvider _positions;

        public CIdPositionDetailsPageViewModel(ICIdPosition position, IValueViewModel<string> quantity, Common.Domain.Application.Ready.IReadyStatusProvider positions)
        {
            _positions = positions;
            InfoCardViewModel = new CIdPositionDetailsInfoCardViewModel(position, quantity);
            UnrealizedProfitAndLossViewModel = new CIdPositionDetailsUnrealizedPnLViewModel(position);
            // Re-raises IsLoading whenever the provider's readiness flips, so the page shows a
            // loading state while the provider is not ready.
            _positions.IsReadyChanged += () => RaisePropertyChanged(nameof(IsLoading));
        }

        public string AnalyticScreenId => "Copy.PositionDetails";
        public bool IsLoading => !_positions.IsReady;
        public ICIdPositionDetailsInfoCardViewModel InfoCardViewModel { get; }
        public ICIdPositionDetailsUnrealizedPnLViewModel UnrealizedProfitAndLossViewModel { get; }
    }
}
