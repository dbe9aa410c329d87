/*
 * Builds a read-only tree of copy trading accounts grouped under their parent accounts, showing
 * whether each one sends its own statement. The page listens to readiness on both repositories.
 * Whenever both are ready, it rebuilds all groups, matching each non-deleted follower to parent
 * accounts through the checking service. Parent accounts with no matching follower are dropped.
 * Each group computes a tri-state check from its items, and every toggle command is permanently
 * disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public interface IEmailStatementsViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        IReadOnlyList<EmailStatementsGroupViewModel> Groups { get; }
        bool IsLoading { get; }
    }

    /// <summary>
    /// Which copy trading accounts send their statements by email, grouped by parent account.
    /// The domain has no request that changes the setting, so the boxes show it read-only.
    /// </summary>
    [Export(typeof(IEmailStatementsViewModel))]
    public sealed class EmailStatementsViewModel : NotifyPropertyChangedBase, IEmailStatementsViewModel
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly IParentAccountsRepository _parentAccountsRepository;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;

        public EmailStatementsViewModel(IFollowerRepository followerRepository, IParentAccountsRepository parentAccountsRepository,
            IParentAccountCheckingService parentAccountCheckingService)
        {
            _followerRepository = followerRepository;
            _parentAccountsRepository = parentAccountsRepository;
            _parentAccountCheckingService = parentAccountCheckingService;
            // The two repositories can become ready in either order, so each readiness change
            // calls Reload. Reload only rebuilds once both are ready.
            _followerRepository.IsReadyChanged += Reload;
            _parentAccountsRepository.IsReadyChanged += Reload;
            // Covers the case where both repositories are already ready, since no IsReadyChanged
            // event would then arrive.
            Reload();
        }

        public string AnalyticScreenId => "Copy.EmailStatements";
        public IReadOnlyList<EmailStatementsGroupViewModel> Groups { get; private set; } = Array.Empty<EmailStatementsGroupViewModel>();
        public bool IsLoading => !_followerRepository.IsReady || !_parentAccountsRepository.IsReady;

        private void Reload()
        {
            // While loading, the previous Groups stay as they are (initially empty). Notifications
            // are still raised afterwards so that IsLoading updates.
            if (!IsLoading)
            {
                // Materialized once so the repository query is not re-run for every parent
                // account.
                var followers = _followerRepository.Followers.Where(f => f.FollowerStatus != FollowerStatus.Deleted).ToList();
                Groups = _parentAccountsRepository.Accounts
                    .Select(a => new EmailStatementsGroupViewModel(a, followers.Where(f => _parentAccountCheckingService.CheckIfAccountIsParentForFollower(a, f))))
                    .Where(g => g.Items.Count > 0)
                    .ToList();
            }

            RaisePropertyChanged(nameof(Groups));
            RaisePropertyChanged(nameof(IsLoading));
        }
    }

    /// <summary>A parent account and its copy trading accounts; the group is checked when all of them send statements.</summary>
    public sealed class EmailStatementsGroupViewModel : NotifyPropertyChangedBase, ICheckBoxTreeGroupViewModel
    {
        public EmailStatementsGroupViewModel(ICIdTraderAccount parentAccount, IEnumerable<IFollower> followers)
        {
            Title = parentAccount.TraderLogin.ToString();
            Items = followers.Select(f => (ICheckBoxTreeItemViewModel)new FollowerStatementItemViewModel(f)).ToList();
        }

        public string Title { get; }
        public IReadOnlyList<ICheckBoxTreeItemViewModel> Items { get; }

        public bool? IsChecked
        {
            get
            {
                // Collects the distinct check states of the items. All true gives true, all false
                // gives false, and a mix gives null. With no items the result is also null, though
                // Reload drops empty groups.
                var states = Items.OfType<ISimpleCheckBoxTreeItemViewModel>().Select(i => i.IsChecked).Distinct().ToList();
                return states.Count == 1 ? states[0] : (bool?)null;
            }
        }

        public bool IsUpdating => false;
        public IMobileCommand ToggleIsCheckedCommand { get; } = new MobileCommand(() => { }, () => false);

        private sealed class FollowerStatementItemViewModel : NotifyPropertyChangedBase, ISimpleCheckBoxTreeItemViewModel
        {
            private readonly IFollower _follower;

            public FollowerStatementItemViewModel(IFollower follower)
            {
                _follower = follower;
            }

            /// <summary>
            /// The strategy name and the login joined by a space. With no strategy provider, the
            /// title starts with a space.
            /// </summary>
            public string Title => (_follower.StrategyProvider?.Name ?? string.Empty) + " " + _follower.TraderLogin;

            public bool IsChecked
            {
                get => _follower.SendOwnStatement;
                set { }
            }

            public IMobileCommand ToggleIsCheckedCommand { get; } = new MobileCommand(() => { }, () => false);
        }
    }
}
