/*
 * Keeps the selector's rows in step with ICopyAccountSelectorItemsRepository and chooses one
 * parent account as the selection. The constructor and every ItemsChanged call Reload. Reload
 * builds new row view models, queues their swap into the UI-thread collection, and chooses the
 * selection again. Consumers see the choice through SelectedAccountChanged and through
 * ISelectedAccountProvider, which exposes only the underlying account. Dispose unsubscribes and
 * disposes the repository, so this view model owns it.
 */
using System;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Binding.Core;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector
{
    /// <summary>
    /// Chooses the account that invests (or receives removed funds); it is the selected account
    /// provider of the start-copy validation rules.
    /// </summary>
    public interface IAccountSelectorViewModel : ISelectedAccountProvider, System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<ICopyAccountSelectorItemViewModel> AccountSelectorItems { get; }
        IParentAccountSelectorItemViewModel SelectedAccount { get; set; }
        string BrokerTitle { get; }
        string BrokerDetails { get; }
        bool IsVisible { get; }
        IMobileCommand InfoTooltipCommand { get; }
    }

    public sealed class AccountSelectorViewModel : NotifyPropertyChangedBase, IAccountSelectorViewModel, IDisposable
    {
        private readonly ICopyAccountSelectorItemsRepository _repository;
        /// <summary>
        /// Optional; when null, no account is preferred.
        /// </summary>
        private readonly Func<ICIdTraderAccount, bool> _preferred;
        private readonly IUIThreadDispatcher _uiThread;
        /// <summary>
        /// Null until Reload finds a parent account, and null again when a reload finds none to
        /// pick.
        /// </summary>
        private IParentAccountSelectorItemViewModel _selectedAccount;

        /// <param name="preferred">The account to select first when it is in the list (the follower's parent account).</param>
        public AccountSelectorViewModel(ICopyAccountSelectorItemsRepository repository, IUIThreadDispatcher uiThread, Func<ICIdTraderAccount, bool> preferred = null)
        {
            _repository = repository;
            _preferred = preferred;
            _uiThread = uiThread;
            // Each run flips IsInfoTooltipShown.
            InfoTooltipCommand = new MobileCommand(() => IsInfoTooltipShown = !IsInfoTooltipShown);
            // The first Reload runs in the constructor, so a selection exists as soon as
            // construction returns.
            _repository.ItemsChanged += Reload;
            Reload();
        }

        /// <summary>
        /// Raised only when SetProperty reports a change, after BrokerTitle and BrokerDetails have
        /// been raised.
        /// </summary>
        public event Action SelectedAccountChanged;

        public IUIThreadCollection<ICopyAccountSelectorItemViewModel> AccountSelectorItems { get; } = new UIThreadCollection<ICopyAccountSelectorItemViewModel>();

        public IParentAccountSelectorItemViewModel SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                // Assigning the same row instance again raises nothing.
                if (!SetProperty(ref _selectedAccount, value))
                    return;
                RaisePropertyChanged(nameof(BrokerTitle));
                RaisePropertyChanged(nameof(BrokerDetails));
                SelectedAccountChanged?.Invoke();
            }
        }

        /// <summary>
        /// Gives the validation rules the raw account, or null when nothing is selected.
        /// </summary>
        ICIdTraderAccount ISelectedAccountProvider.SelectedAccount => _selectedAccount?.Account;

        public string BrokerTitle => _selectedAccount?.Account.BrokerTitle ?? _selectedAccount?.Account.BrokerName;
        public string BrokerDetails => _selectedAccount?.Account.AccountName;

        /// <summary>The selector shows only when there is an account to invest from.</summary>
        public bool IsVisible => AccountSelectorItems.OfType<IParentAccountSelectorItemViewModel>().Any();

        public bool IsInfoTooltipShown { get; private set; }
        public IMobileCommand InfoTooltipCommand { get; }

        /// <summary>The items are read and chosen from where the repository raises; the list the view lays out changes on the UI thread.</summary>
        private void Reload()
        {
            // Items of type BrokerAccountSelectorItem become header rows. Every other item becomes
            // a selectable parent row.
            var items = _repository.Items.Select(item => item is BrokerAccountSelectorItem
                    ? new BrokerAccountSelectorItemViewModel(item.Account)
                    : (ICopyAccountSelectorItemViewModel)new ParentAccountSelectorItemViewModel(item.Account)).ToList();
            // ExecuteAsync is not awaited. The collection update is queued, while the selection
            // below is set at once, so SelectedAccount can briefly name a row that the visible
            // list does not hold yet.
            _uiThread.ExecuteAsync(() =>
            {
                // The cast holds because the property is initialised with a UIThreadCollection.
                var collection = (UIThreadCollection<ICopyAccountSelectorItemViewModel>)AccountSelectorItems;
                collection.Clear();
                foreach (var item in items)
                    collection.Add(item);
                // IsVisible counts the rows in the collection, so it is raised only after the
                // collection has been refilled.
                RaisePropertyChanged(nameof(IsVisible));
            });

            // Only parent rows can be selected; broker headers are never chosen.
            var parents = items.OfType<IParentAccountSelectorItemViewModel>().ToList();
            var selectedId = _selectedAccount?.Account.CtidTraderAccountId;
            // The choice is made in this order: the account with the previous id, then the
            // preferred account, then the first one not needing confirmation, and otherwise null.
            // For example, if account 5 was selected and is still listed, its new row is chosen.
            // Because that row is a new object, SetProperty sees a change and
            // SelectedAccountChanged fires on every reload.
            SelectedAccount = parents.FirstOrDefault(p => p.Account.CtidTraderAccountId == selectedId)
                              ?? parents.FirstOrDefault(p => _preferred != null && _preferred(p.Account))
                              ?? parents.FirstOrDefault(p => !p.IsConfirmationRequired);
        }

        public void Dispose()
        {
            // Unsubscribing first means a last ItemsChanged during disposal cannot reload into a
            // disposed repository.
            _repository.ItemsChanged -= Reload;
            _repository.Dispose();
        }
    }
}
