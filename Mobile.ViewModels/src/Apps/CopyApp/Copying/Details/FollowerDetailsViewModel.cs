/*
 * Three view models for an investment's detail page. The general card and the page each subscribe
 * to the follower's Updated event. They answer it by raising a change for every property, so bound
 * views re-read getters that read straight from the follower. The general card also forwards
 * changes from its ROI and equity sources under its own property names. The page rebuilds its
 * action list from the pages factory on each update, and the first item in that list drives the
 * main button. Owners must call Dispose on the card and the page to detach them from the follower.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Followers;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard
{
    public interface IFollowerGeneralCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        long TraderLogin { get; }
        decimal Leverage { get; }
        decimal? AllTimeRoi { get; }
        string Equity { get; }
        string FollowerDepositCurrency { get; }
        string EquityStopLoss { get; }
        string FollowerStatusDescription { get; }
        FollowerStatus FollowerStatus { get; }
        bool IsCollateralOver { get; }
    }

    /// <summary>An investment's account, leverage, all-time ROI, equity, equity stop loss and status.</summary>
    public sealed class FollowerGeneralCardViewModel : NotifyPropertyChangedBase, IFollowerGeneralCardViewModel, IDisposable
    {
        private readonly IFollower _follower;
        private readonly FollowerValues _values;
        private readonly ValueSourceViewModel<decimal?> _allTimeRoi;

        /// <summary>
        /// The card wraps the ROI source in a value view model that it owns. Dispose also disposes
        /// the values bundle passed in, so the card takes ownership of that FollowerValues instance
        /// as well.
        /// </summary>
        public FollowerGeneralCardViewModel(IFollower follower, FollowerValues values, IValueSource<decimal?> allTimeRoi)
        {
            _follower = follower;
            _values = values;
            _allTimeRoi = new ValueSourceViewModel<decimal?>(allTimeRoi, true);
            // The wrappers' change events are re-raised under this card's property names, so
            // bindings on AllTimeRoi and Equity refresh when the underlying sources change.
            _allTimeRoi.PropertyChanged += (s, e) => RaisePropertyChanged(nameof(AllTimeRoi));
            _values.FormattedEquity.PropertyChanged += (s, e) => RaisePropertyChanged(nameof(Equity));
            _follower.Updated += OnUpdated;
        }

        public long TraderLogin => _follower.TraderLogin;
        /// <summary>
        /// Leverage is zero when the follower has no strategy provider or the provider has no
        /// details, so the card never shows a null leverage.
        /// </summary>
        public decimal Leverage => _follower.StrategyProvider?.Details?.Leverage ?? 0;
        public decimal? AllTimeRoi => _allTimeRoi.Value;
        public string Equity => _values.FormattedEquity.Value;
        public string FollowerDepositCurrency => _values.CurrencyName.Value;
        /// <summary>
        /// The value is null when no threshold is set. Otherwise only the currency digits are
        /// passed: a threshold of 150 with 2 digits becomes CopyFormat.Money(150, 2). The stop-loss
        /// menu text in FollowerPagesFactory also passes the currency name.
        /// </summary>
        public string EquityStopLoss => _follower.EquityStopLossThreshold is decimal threshold ? CopyFormat.Money(threshold, _values.CurrencyDigits.Value) : null;
        /// <summary>
        /// The enum member's name, for example Started.
        /// </summary>
        public string FollowerStatusDescription => _follower.FollowerStatus.ToString();
        public FollowerStatus FollowerStatus => _follower.FollowerStatus;
        public bool IsCollateralOver => _follower.IsCollateralOver;

        /// <summary>
        /// An empty property name tells bindings that every property may have changed, since any
        /// follower field behind the getters can differ after an update.
        /// </summary>
        private void OnUpdated() => RaisePropertyChanged(string.Empty);

        /// <summary>
        /// Detaches from the follower first, then disposes both value wrappers that the card holds.
        /// </summary>
        public void Dispose()
        {
            _follower.Updated -= OnUpdated;
            _allTimeRoi.Dispose();
            _values.Dispose();
        }
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance
{
    public interface IFollowerPerformanceTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IFollowerGeneralCardViewModel GeneralCardViewModel { get; }
        IFollowerRoiCardViewModel RoiCardViewModel { get; }
        IFollowerTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        IStrategyProviderDetailsCardViewModel StrategyProviderDetailsCardViewModel { get; }
        bool CanNavigateToRelatedStrategyProvider { get; }
        IMobileCommand NavigateToRelatedStrategyProviderCommand { get; }
    }

    /// <summary>An investment's results; links to its strategy while the strategy exists.</summary>
    public sealed class FollowerPerformanceTabViewModel : NotifyPropertyChangedBase, IFollowerPerformanceTabViewModel
    {
        private readonly IFollower _follower;

        public FollowerPerformanceTabViewModel(IFollower follower, IFollowerGeneralCardViewModel generalCard, IFollowerRoiCardViewModel roiCard,
            IFollowerTradeStatisticCardViewModel tradeStatisticCard, Action<Common.Domain.Copy.StrategyProviders.IStrategyProvider> showStrategyProvider)
        {
            _follower = follower;
            GeneralCardViewModel = generalCard;
            RoiCardViewModel = roiCard;
            TradeStatisticCardViewModel = tradeStatisticCard;
            // Null when the follower has no strategy provider. The card is built once here, so a
            // provider that appears later is not picked up.
            StrategyProviderDetailsCardViewModel = follower.StrategyProvider == null ? null : new StrategyProviderDetailsCardViewModel(follower.StrategyProvider);
            // The action reads _follower.StrategyProvider when it runs, not at construction.
            // CanExecute defers to CanNavigateToRelatedStrategyProvider.
            NavigateToRelatedStrategyProviderCommand = new MobileCommand(() => showStrategyProvider(_follower.StrategyProvider), () => CanNavigateToRelatedStrategyProvider);
        }

        public string Title => MobileStrings.Performance;
        public IFollowerGeneralCardViewModel GeneralCardViewModel { get; }
        public IFollowerRoiCardViewModel RoiCardViewModel { get; }
        public IFollowerTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        public IStrategyProviderDetailsCardViewModel StrategyProviderDetailsCardViewModel { get; }

        /// <summary>
        /// False when there is no provider or its status is Deleted. A Stopped provider still
        /// allows navigation.
        /// </summary>
        public bool CanNavigateToRelatedStrategyProvider =>
            _follower.StrategyProvider != null && _follower.StrategyProvider.Status != Common.Domain.Copy.StrategyProviders.StrategyProviderStatus.Deleted;

        public IMobileCommand NavigateToRelatedStrategyProviderCommand { get; }
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details
{
    public interface IFollowerDetailsViewModel : ITabbedPageViewModel
    {
        string DefaultActionButtonTitle { get; }
        bool DefaultActionButtonVisible { get; }
        IMobileCommand DefaultActionButtonCommand { get; }
        IReadOnlyList<IActionMenuItemViewModel> VisibleActionMenuItems { get; }
        bool IsActionMenuButtonVisible { get; }
        bool IsGrayedBackgroundVisible { get; set; }
        bool IsWarningVisible { get; }
        IMobileCommand ConfirmationRequiredForInteractWithStrategiesCommand { get; }
    }

    /// <summary>
    /// An investment's page (performance, positions, history tabs). Its main button is the first
    /// action the follower's status allows (add funds while copying, restart when stopped); the
    /// others are in the menu.
    /// </summary>
    public sealed class FollowerDetailsViewModel : TabbedPageViewModelBase, IFollowerDetailsViewModel, IDisposable
    {
        private readonly IFollower _follower;
        private readonly IFollowerPagesFactory _pagesFactory;
        private readonly MobileCommand _defaultActionCommand;
        private IReadOnlyList<IActionMenuItemViewModel> _items;
        private bool _isGrayedBackgroundVisible;

        public FollowerDetailsViewModel(IFollower follower, IFollowerPagesFactory pagesFactory, IEnumerable<ITabViewModel> tabs)
            : base(tabs)
        {
            _follower = follower;
            _pagesFactory = pagesFactory;
            _items = pagesFactory.CreateActionMenuItems(follower);
            // Runs whichever item is first when executed, so after an update rebuilds _items the
            // button acts on the new first item. CanExecute is false when the list is empty.
            _defaultActionCommand = new MobileCommand(() => DefaultItem?.Command.Execute(), () => DefaultItem != null);
            // Does nothing when run; its CanExecute mirrors IsWarningVisible.
            ConfirmationRequiredForInteractWithStrategiesCommand = new MobileCommand(() => { }, () => IsWarningVisible);
            _follower.Updated += OnUpdated;
        }

        public override string AnalyticScreenId => "Copy.FollowerDetails";

        /// <summary>
        /// A Started follower gets four items, so add funds becomes the default. A Stopped follower
        /// gets only restart. Any other status gets none, and the button hides.
        /// </summary>
        private IActionMenuItemViewModel DefaultItem => _items.Count > 0 ? _items[0] : null;

        public string DefaultActionButtonTitle => DefaultItem?.Caption;
        public bool DefaultActionButtonVisible => DefaultItem != null;
        public IMobileCommand DefaultActionButtonCommand => _defaultActionCommand;
        /// <summary>
        /// Everything after the default item, as a new list on each read. Four items give three
        /// menu entries; one item gives an empty array.
        /// </summary>
        public IReadOnlyList<IActionMenuItemViewModel> VisibleActionMenuItems => _items.Count > 1 ? new List<IActionMenuItemViewModel>(System.Linq.Enumerable.Skip(_items, 1)) : Array.Empty<IActionMenuItemViewModel>();
        /// <summary>
        /// True only when at least one item exists beyond the default button.
        /// </summary>
        public bool IsActionMenuButtonVisible => _items.Count > 1;

        public bool IsGrayedBackgroundVisible
        {
            get => _isGrayedBackgroundVisible;
            set => SetProperty(ref _isGrayedBackgroundVisible, value);
        }

        /// <summary>The warning shows while the investment's collateral is over.</summary>
        public bool IsWarningVisible => _follower.IsCollateralOver;

        public IMobileCommand ConfirmationRequiredForInteractWithStrategiesCommand { get; }

        /// <summary>
        /// Order matters here. Items are rebuilt before CanExecute is re-queried and before the
        /// all-properties change, so both see the new list.
        /// </summary>
        private void OnUpdated()
        {
            _items = _pagesFactory.CreateActionMenuItems(_follower);
            _defaultActionCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(string.Empty);
        }

        public void Dispose() => _follower.Updated -= OnUpdated;
    }
}
