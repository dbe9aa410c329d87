/*
 * Builds the investments tab as a flat list of rows from the follower and parent-account
 * repositories. Rebuild runs on any change in either repository, on a change in readiness, and on
 * a group's own callback. It computes the rows on the calling thread and replaces the contents of
 * _rows on the UI thread. Group and follower row view models are cached by id across rebuilds, so
 * an account's expanded state and a follower's value sources survive each rebuild. Dispose
 * unsubscribes and disposes the follower rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.Followers.Roi;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public interface ICopyingTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IExpandableCollectionAdapter BrokersExpandableCollection { get; }
        bool IsLoading { get; }
    }

    /// <summary>
    /// The investments tree: each broker, its parent accounts, and under an expanded account the
    /// followers that invest from it. The rows are the flattened visible part of the tree.
    /// </summary>
    [Export(typeof(ICopyingTabViewModel))]
    public sealed class CopyingTabViewModel : NotifyPropertyChangedBase, ICopyingTabViewModel, IDisposable
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly IParentAccountsRepository _parentAccountsRepository;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;
        private readonly IFollowerPagesFactory _pagesFactory;
        private readonly IFollowerFormattedEquityValueSourceFactory _equityFactory;
        private readonly IFollowerAllTimeRoiValueSourceFactory _roiFactory;
        private readonly IFollowerDetailsNavigator _detailsNavigator;
        private readonly IUIThreadDispatcher _uiThread;
        /// <summary>
        /// The one collection the view binds to; it is cleared and refilled on every rebuild.
        /// </summary>
        private readonly ExpandableRows _rows = new ExpandableRows();
        /// <summary>
        /// Keyed by CtidTraderAccountId. Reusing the group keeps its IsExpanded state when the list
        /// is rebuilt.
        /// </summary>
        private readonly Dictionary<long, ExpandableParentAccountViewModel> _groups = new Dictionary<long, ExpandableParentAccountViewModel>();
        /// <summary>
        /// Keyed by follower Id, so each follower's equity and ROI sources are created only once.
        /// </summary>
        private readonly Dictionary<long, FollowerViewModel> _followers = new Dictionary<long, FollowerViewModel>();

        public CopyingTabViewModel(IFollowerRepository followerRepository, IParentAccountsRepository parentAccountsRepository,
            IParentAccountCheckingService parentAccountCheckingService, IFollowerPagesFactory pagesFactory,
            IFollowerFormattedEquityValueSourceFactory equityFactory, IFollowerAllTimeRoiValueSourceFactory roiFactory,
            IFollowerDetailsNavigator detailsNavigator, IUIThreadDispatcher uiThread)
        {
            _followerRepository = followerRepository;
            _parentAccountsRepository = parentAccountsRepository;
            _parentAccountCheckingService = parentAccountCheckingService;
            _pagesFactory = pagesFactory;
            _equityFactory = equityFactory;
            _roiFactory = roiFactory;
            _detailsNavigator = detailsNavigator;
            _uiThread = uiThread;
            _followerRepository.Followers.Changed += Rebuild;
            _followerRepository.IsReadyChanged += OnReadyChanged;
            _parentAccountsRepository.AccountUpdated += Rebuild;
            _parentAccountsRepository.IsReadyChanged += OnReadyChanged;
            // Until both repositories are ready, this first build produces no rows.
            Rebuild();
        }

        public string Title => MobileStrings.CurrentlyCopying;
        public IExpandableCollectionAdapter BrokersExpandableCollection => _rows;
        /// <summary>
        /// Counts as loading until both repositories report ready.
        /// </summary>
        public bool IsLoading => !_followerRepository.IsReady || !_parentAccountsRepository.IsReady;

        private void OnReadyChanged()
        {
            // IsLoading is raised before the rebuild because Rows returns nothing while loading.
            RaisePropertyChanged(nameof(IsLoading));
            Rebuild();
        }

        /// <summary>The rows are read where the repositories raise; the list the view lays out changes on the UI thread.</summary>
        private void Rebuild()
        {
            // The rows are computed on the raising thread and captured in a list, so the UI-thread
            // step only copies them.
            var rows = Rows();
            _uiThread.ExecuteAsync(() =>
            {
                _rows.Clear();
                foreach (var row in rows)
                    _rows.Add(row);
            });
        }

        private List<object> Rows()
        {
            var rows = new List<object>();
            // While loading, the tab shows no rows at all.
            if (IsLoading)
                return rows;
            // Deleted investments never appear under any account.
            var followers = _followerRepository.Followers.Where(f => f.FollowerStatus != FollowerStatus.Deleted).ToList();
            // Accounts are grouped under BrokerTitle, or BrokerName when it is null. Accounts with
            // the same resulting name share one header, and groups follow the order in which each
            // name first appears.
            foreach (var broker in _parentAccountsRepository.Accounts.GroupBy(a => a.BrokerTitle ?? a.BrokerName))
            {
                rows.Add(new BrokerViewModel(broker.Key, null));
                foreach (var account in broker)
                {
                    if (!_groups.TryGetValue(account.CtidTraderAccountId, out var group))
                        _groups[account.CtidTraderAccountId] = group = new ExpandableParentAccountViewModel(account, Rebuild);
                    rows.Add(group);
                    // A collapsed account adds only its own row.
                    if (!group.IsExpanded)
                        continue;
                    // A follower is listed under each expanded account that the checking service
                    // reports as its parent. For example, a follower of account 7 shows only while
                    // group 7 is expanded.
                    foreach (var follower in followers.Where(f => _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, f)))
                        rows.Add(FollowerRow(follower));
                }
            }
            return rows;
        }

        private FollowerViewModel FollowerRow(IFollower follower)
        {
            // The row is created the first time its follower appears and is reused on later
            // rebuilds.
            if (!_followers.TryGetValue(follower.Id, out var row))
                _followers[follower.Id] = row = new FollowerViewModel(follower, _pagesFactory, _equityFactory.Create(follower),
                    _roiFactory.Create(follower), _detailsNavigator.ShowDetails);
            return row;
        }

        public void Dispose()
        {
            // Unsubscribing first stops a late event from rebuilding rows that are about to be
            // disposed.
            _followerRepository.Followers.Changed -= Rebuild;
            _followerRepository.IsReadyChanged -= OnReadyChanged;
            _parentAccountsRepository.AccountUpdated -= Rebuild;
            _parentAccountsRepository.IsReadyChanged -= OnReadyChanged;
            foreach (var row in _followers.Values)
                row.Dispose();
        }
    }

    /// <summary>The visible rows of the investments tree (brokers, accounts, followers of expanded accounts).</summary>
    public sealed class ExpandableRows : UIThreadCollection<object>, IExpandableCollectionAdapter
    {
    }

    /// <summary>Opens an investment's details page (the follower details tabs).</summary>
    public interface IFollowerDetailsNavigator
    {
        /// <summary>
        /// CopyPagesNavigator is exported as this interface. This tab's follower rows call it to
        /// open an investment.
        /// </summary>
        void ShowDetails(IFollower follower);
    }
}
