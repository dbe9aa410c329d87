/*
 * Two view models for a strategy's page: the overview tab gathers four cards and a link to the
 * user's own investment in the strategy, and the tabbed page owns the tabs, the main start or
 * restart button and the action menu. Neither caches the user's investment. Each reads it through
 * the supplied function whenever a property, CanExecute or an action runs. Because every dependent
 * value is computed, nothing here notices a change by itself. The owner must call
 * OnFollowersChanged on each view model after the user's investments change, so that bindings
 * re-read and the commands re-query CanExecute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Equity;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Statistic;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderOverviewTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IStrategyProviderRoiCardViewModel RoiCardViewModel { get; }
        IStrategyProviderTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        IStrategyProviderDetailsCardViewModel DetailsCardViewModel { get; }
        IStrategyProviderFollowersCardViewModel FollowersCardViewModel { get; }
        bool CanNavigateToRelatedFollower { get; }
        IMobileCommand NavigateToRelatedFollowerCommand { get; }
    }

    /// <summary>A strategy's statistics; links to the user's own investment in it when there is one.</summary>
    public sealed class StrategyProviderOverviewTabViewModel : NotifyPropertyChangedBase, IStrategyProviderOverviewTabViewModel
    {
        /// <summary>
        /// Called on every read; returns null while the user does not copy this strategy.
        /// </summary>
        private readonly Func<IFollower> _relatedFollower;

        public StrategyProviderOverviewTabViewModel(IStrategyProviderRoiCardViewModel roiCard, IStrategyProviderTradeStatisticCardViewModel tradeStatisticCard,
            IStrategyProviderDetailsCardViewModel detailsCard, IStrategyProviderFollowersCardViewModel followersCard,
            Func<IFollower> relatedFollower, Action<IFollower> showFollower)
        {
            RoiCardViewModel = roiCard;
            TradeStatisticCardViewModel = tradeStatisticCard;
            DetailsCardViewModel = detailsCard;
            FollowersCardViewModel = followersCard;
            _relatedFollower = relatedFollower;
            // The follower is fetched when the command executes, not when it was built. CanExecute
            // uses the same check as CanNavigateToRelatedFollower, so the command is only enabled
            // while a follower exists.
            NavigateToRelatedFollowerCommand = new MobileCommand(() => showFollower(_relatedFollower()), () => CanNavigateToRelatedFollower);
        }

        public string Title => MobileStrings.Overview;
        public IStrategyProviderRoiCardViewModel RoiCardViewModel { get; }
        public IStrategyProviderTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        public IStrategyProviderDetailsCardViewModel DetailsCardViewModel { get; }
        public IStrategyProviderFollowersCardViewModel FollowersCardViewModel { get; }
        /// <summary>
        /// Calls the supplied function on each read, so the value is current but only re-bound
        /// after OnFollowersChanged.
        /// </summary>
        public bool CanNavigateToRelatedFollower => _relatedFollower() != null;
        public IMobileCommand NavigateToRelatedFollowerCommand { get; }

        /// <summary>The user's investments changed: the link follows the investment in this strategy.</summary>
        public void OnFollowersChanged()
        {
            // Both this property and the command's CanExecute are computed values, so the view
            // only re-reads them after these explicit notifications.
            RaisePropertyChanged(nameof(CanNavigateToRelatedFollower));
            ((MobileCommand)NavigateToRelatedFollowerCommand).RaiseCanExecuteChanged();
        }
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    public interface IStrategyProviderDetailsTabbedViewModel : ITabbedPageViewModel
    {
        string StartOrRestartCopyingButtonTitle { get; }
        IMobileCommand StartOrRestartCopyingCommand { get; }
        IReadOnlyList<IActionMenuItemViewModel> ActionMenuItems { get; }
        bool IsActionMenuVisible { get; }
        bool IsGrayedBackgroundVisible { get; set; }
    }

    /// <summary>
    /// A strategy's page (overview and description tabs): its main button starts copying it, or
    /// restarts the user's stopped investment in it.
    /// </summary>
    public sealed class StrategyProviderDetailsTabbedViewModel : TabbedPageViewModelBase, IStrategyProviderDetailsTabbedViewModel
    {
        private readonly IStrategyProvider _strategyProvider;
        private readonly Func<IFollower> _relatedFollower;
        private readonly Action _startCopying;
        private readonly Action<IFollower> _restartCopying;
        private readonly Func<IFollower, IReadOnlyList<IActionMenuItemViewModel>> _actionMenuItems;
        /// <summary>
        /// Backing field for IsGrayedBackgroundVisible; the value is only stored and notified here,
        /// and nothing in this class reads it.
        /// </summary>
        private bool _isGrayedBackgroundVisible;

        public StrategyProviderDetailsTabbedViewModel(IStrategyProvider strategyProvider, IEnumerable<ITabViewModel> tabs, Func<IFollower> relatedFollower,
            Action startCopying, Action<IFollower> restartCopying, Func<IFollower, IReadOnlyList<IActionMenuItemViewModel>> actionMenuItems)
            : base(tabs)
        {
            _strategyProvider = strategyProvider;
            _relatedFollower = relatedFollower;
            _startCopying = startCopying;
            _restartCopying = restartCopying;
            _actionMenuItems = actionMenuItems;
            // Cases: no follower and the strategy Started means start; a Stopped follower means
            // restart, whatever the strategy's status; a follower in any other status disables the
            // button, and the menu acts on it instead; no follower and a strategy that is not
            // Started also disables it.
            StartOrRestartCopyingCommand = new MobileCommand(StartOrRestart, CanStartOrRestart);
        }

        public override string AnalyticScreenId => "Copy.StrategyProviderDetails";

        /// <summary>
        /// A null follower gives a null status, so only an existing follower whose status is
        /// Stopped counts as a restart.
        /// </summary>
        private bool IsRestart => _relatedFollower()?.FollowerStatus == FollowerStatus.Stopped;

        /// <summary>
        /// Title and action both depend on IsRestart, so they agree as long as OnFollowersChanged
        /// is raised after status changes.
        /// </summary>
        public string StartOrRestartCopyingButtonTitle => IsRestart ? MobileStrings.RestartCopying : MobileStrings.StartCopying;
        public IMobileCommand StartOrRestartCopyingCommand { get; }

        /// <summary>
        /// Built anew on every read from the current follower; an empty array when the user has no
        /// investment in this strategy.
        /// </summary>
        public IReadOnlyList<IActionMenuItemViewModel> ActionMenuItems =>
            _relatedFollower() is IFollower follower ? _actionMenuItems(follower) : Array.Empty<IActionMenuItemViewModel>();

        /// <summary>
        /// Reads ActionMenuItems, which calls the factory again, so the visibility and the list
        /// come from separate calls.
        /// </summary>
        public bool IsActionMenuVisible => ActionMenuItems.Count > 0;

        public bool IsGrayedBackgroundVisible
        {
            get => _isGrayedBackgroundVisible;
            set => SetProperty(ref _isGrayedBackgroundVisible, value);
        }

        /// <summary>A started strategy can be copied unless the user copies it already (then the menu acts on that investment).</summary>
        private bool CanStartOrRestart() =>
            IsRestart || (_strategyProvider.Status == StrategyProviderStatus.Started && _relatedFollower() == null);

        /// <summary>The user's investments changed: the button and the menu follow the investment in this strategy.</summary>
        public void OnFollowersChanged()
        {
            // The title, the menu and its visibility are all computed, so each needs its own
            // notification before the view updates.
            RaisePropertyChanged(nameof(StartOrRestartCopyingButtonTitle));
            RaisePropertyChanged(nameof(ActionMenuItems));
            RaisePropertyChanged(nameof(IsActionMenuVisible));
            ((MobileCommand)StartOrRestartCopyingCommand).RaiseCanExecuteChanged();
        }

        private void StartOrRestart()
        {
            // IsRestart is evaluated again at execution, so the follower passed to _restartCopying
            // is the one current at the tap.
            if (IsRestart)
                _restartCopying(_relatedFollower());
            else
                _startCopying();
        }
    }
}
