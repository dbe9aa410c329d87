/*
 * Backs one row in the investment list. The row reads most values straight from the follower and
 * wraps the equity and ROI sources in value view models that it owns. Its action menu comes from
 * the pages factory. On every follower update, the row rebuilds the menu and signals all
 * properties as changed. Dispose detaches from the follower and disposes both wrappers.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    /// <summary>The state icon of an investment.</summary>
    public enum CopyingStatus
    {
        Disconnected,
        CopyPaused,
        Copying,
        CollateralOver,
        Error
    }

    /// <summary>An investment row: strategy, equity, all-time ROI, status and its action menu.</summary>
    public interface IFollowerViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IFollower Follower { get; }
        CopyingStatus CopyingStatus { get; }
        string CopyingStatusDescription { get; }
        bool IsCollateralOver { get; }
        string StrategyProviderName { get; }
        string EquityText { get; }
        IValueViewModel<decimal?> AllTimeRoiViewModel { get; }
        bool StrategyProviderHasStoppedOrDeleted { get; }
        IReadOnlyList<IActionMenuItemViewModel> VisibleActionMenuItems { get; }
        bool IsActionMenuButtonVisible { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }

    public sealed class FollowerViewModel : NotifyPropertyChangedBase, IFollowerViewModel, IDisposable
    {
        private readonly IFollowerPagesFactory _pagesFactory;
        private readonly ValueSourceViewModel<string> _equity;
        private readonly ValueSourceViewModel<decimal?> _allTimeRoi;

        public FollowerViewModel(IFollower follower, IFollowerPagesFactory pagesFactory, IValueSource<string> formattedEquity,
            IValueSource<decimal?> allTimeRoi, Action<IFollower> showDetails)
        {
            Follower = follower;
            _pagesFactory = pagesFactory;
            _equity = new ValueSourceViewModel<string>(formattedEquity, true);
            _allTimeRoi = new ValueSourceViewModel<decimal?>(allTimeRoi, true);
            // Unlike the details page, the row shows every item in its menu, with no default
            // button split off.
            VisibleActionMenuItems = pagesFactory.CreateActionMenuItems(follower);
            ShowDetailsCommand = new MobileCommand(() => showDetails(follower));
            // Only equity changes are forwarded. The ROI wrapper is exposed directly, so views
            // bind to its own change events.
            _equity.PropertyChanged += (s, e) => RaisePropertyChanged(nameof(EquityText));
            Follower.Updated += OnUpdated;
        }

        public IFollower Follower { get; }

        /// <summary>Copying (or collateral over) while started, paused while stopping or stopped.</summary>
        public CopyingStatus CopyingStatus => ToCopyingStatus(Follower);

        public string CopyingStatusDescription => Follower.FollowerStatus.ToString();
        public bool IsCollateralOver => Follower.IsCollateralOver;
        public string StrategyProviderName => Follower.StrategyProvider?.Name;
        public string EquityText => _equity.Value;
        public IValueViewModel<decimal?> AllTimeRoiViewModel => _allTimeRoi;

        /// <summary>
        /// False when there is no provider, because a null status matches neither pattern.
        /// </summary>
        public bool StrategyProviderHasStoppedOrDeleted =>
            Follower.StrategyProvider?.Status is StrategyProviderStatus.Stopped or StrategyProviderStatus.Deleted;

        public IReadOnlyList<IActionMenuItemViewModel> VisibleActionMenuItems { get; private set; }
        /// <summary>
        /// Hidden when the status allows no actions, for example Stopping or Error.
        /// </summary>
        public bool IsActionMenuButtonVisible => VisibleActionMenuItems.Count > 0;
        public IMobileCommand ShowDetailsCommand { get; }

        /// <summary>
        /// Started with collateral over gives CollateralOver, and Started without it gives Copying.
        /// Stopping and Stopped give CopyPaused, and Error gives Error. Every other status,
        /// including Deleted, falls through to Disconnected.
        /// </summary>
        public static CopyingStatus ToCopyingStatus(IFollower follower) => follower.FollowerStatus switch
        {
            FollowerStatus.Started => follower.IsCollateralOver ? CopyingStatus.CollateralOver : CopyingStatus.Copying,
            FollowerStatus.Stopping or FollowerStatus.Stopped => CopyingStatus.CopyPaused,
            FollowerStatus.Error => CopyingStatus.Error,
            _ => CopyingStatus.Disconnected
        };

        private void OnUpdated()
        {
            // The list is rebuilt before the all-properties change, so bindings read the new list
            // together with IsActionMenuButtonVisible.
            VisibleActionMenuItems = _pagesFactory.CreateActionMenuItems(Follower);
            RaisePropertyChanged(string.Empty);
        }

        public void Dispose()
        {
            Follower.Updated -= OnUpdated;
            _equity.Dispose();
            _allTimeRoi.Dispose();
        }
    }
}
