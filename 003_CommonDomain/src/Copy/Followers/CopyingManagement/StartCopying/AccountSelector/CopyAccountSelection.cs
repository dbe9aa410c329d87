/*
 * Supplies what the copy screens need to choose an investing account: the parent accounts as
 * selector items, the selected account's plant status and whether its group allows following. Each
 * type subscribes to its source's event in the constructor. On that event the item list rebuilds
 * itself and the value sources invalidate their value. Instances are created per dependency, so
 * each consumer must Dispose its instance to detach it from the source.
 */
using System;
using System.Linq;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>The accounts the copy screens offer to invest from: one item a parent account, following its repository.</summary>
    [Export(InstanceKind.PerDependency, typeof(ICopyAccountSelectorItemsRepository))]
    public class CopyAccountSelectorItemsRepository : ICopyAccountSelectorItemsRepository
    {
        private readonly IParentAccountsRepository _parentAccountsRepository;
        private readonly RepositoryItemsCollection<IAccountSelectorItem> _items = new RepositoryItemsCollection<IAccountSelectorItem>();

        public CopyAccountSelectorItemsRepository(IParentAccountsRepository parentAccountsRepository)
        {
            _parentAccountsRepository = parentAccountsRepository;
            // Subscribes before the first Refresh, so no change that happens between the two is
            // missed.
            _parentAccountsRepository.Accounts.Changed += Refresh;
            Refresh();
        }

        public IRepositoryItemsCollection<IAccountSelectorItem> Items => _items;

        public event Action ItemsChanged;

        /// <summary>
        /// Rebuilds the whole list on each change instead of comparing, wrapping every parent
        /// account in a ParentAccountItem. ItemsChanged fires after every rebuild, even when
        /// nothing differs.
        /// </summary>
        private void Refresh()
        {
            _items.Clear();
            _items.AddRange(_parentAccountsRepository.Accounts.Select(a => (IAccountSelectorItem) new ParentAccountItem(a)));
            ItemsChanged?.Invoke();
        }

        /// <summary>
        /// The parent repository is a singleton, so without this call its event would keep this
        /// instance referenced and refreshing.
        /// </summary>
        public void Dispose() => _parentAccountsRepository.Accounts.Changed -= Refresh;
    }

    /// <summary>The selected account's plant status: demo for a demo account, full for a live one.</summary>
    [Export(InstanceKind.PerDependency, typeof(ISelectedAccountPlantStatusValueSource))]
    public class SelectedAccountPlantStatusValueSource : ValueSource<PlantStatus?>, ISelectedAccountPlantStatusValueSource
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        public SelectedAccountPlantStatusValueSource(ISelectedAccountProvider selectedAccountProvider)
        {
            _selectedAccountProvider = selectedAccountProvider;
            // Each change of selection invalidates the value.
            _selectedAccountProvider.SelectedAccountChanged += Invalidate;
        }

        /// <summary>
        /// No selection gives null. Otherwise a live account maps to Full and any other to Demo, so
        /// Isolated, Guest and Unknown never come from here.
        /// </summary>
        protected override PlantStatus? CalculateValue() => _selectedAccountProvider.SelectedAccount is { } account
            ? account.IsLive ? PlantStatus.Full : PlantStatus.Demo
            : null;

        /// <summary>
        /// Detaches from the selection provider, which would otherwise keep this instance
        /// referenced.
        /// </summary>
        public void Dispose() => _selectedAccountProvider.SelectedAccountChanged -= Invalidate;
    }

    /// <summary>Whether the selected account's group allows following.</summary>
    [Export(InstanceKind.PerDependency, typeof(ISelectedAccountCopyingEnabledValueSource))]
    public class SelectedAccountCopyingEnabledValueSource : ValueSource<bool?>, ISelectedAccountCopyingEnabledValueSource
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        public SelectedAccountCopyingEnabledValueSource(ISelectedAccountProvider selectedAccountProvider)
        {
            _selectedAccountProvider = selectedAccountProvider;
            _selectedAccountProvider.SelectedAccountChanged += Invalidate;
        }

        /// <summary>
        /// Null, as distinct from false, means no account is selected.
        /// </summary>
        protected override bool? CalculateValue() => _selectedAccountProvider.SelectedAccount?.IsFollowingEnabledInGroup;

        public void Dispose() => _selectedAccountProvider.SelectedAccountChanged -= Invalidate;
    }
}
