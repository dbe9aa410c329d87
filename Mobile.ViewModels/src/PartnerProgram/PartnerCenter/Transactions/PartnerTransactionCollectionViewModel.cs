/*
 * Shows the account's partner earnings. The constructor subscribes to the transaction repository,
 * starts loading if needed and shows what is already loaded. Every change filters by change
 * balance type, sorts newest first and wraps each transaction in a TransactionViewModel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Trade;
using Common.Domain.Transactions;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.TradeWatch.Transactions;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions
{
    public interface IPartnerTransactionCollectionViewModel : ITabViewModel, INotifyPropertyChanged
    {
        IReadOnlyList<ITransactionViewModel> Transactions { get; }
    }

    /// <summary>The partner's earnings: the account's transactions of partner commissions and rebates, newest first.</summary>
    [Export(typeof(PartnerTransactionCollectionViewModel))]
    [InstancePerDependency]
    public sealed class PartnerTransactionCollectionViewModel : NotifyPropertyChangedBase, IPartnerTransactionCollectionViewModel
    {
        private readonly ILazyTransactionRepository _repository;

        public PartnerTransactionCollectionViewModel(ILazyTransactionRepository repository)
        {
            _repository = repository;
            _repository.Transactions.Changed += Update;
            _repository.LoadTransactionsIfNeeded();
            // Shows the transactions already loaded; the rest arrive through Changed.
            Update();
        }

        public string Title => "Transactions";

        public IReadOnlyList<ITransactionViewModel> Transactions { get; private set; }

        public static bool IsPartnerTransaction(ChangeBalanceType type)
        {
            // Matches on the enum member's name, case-sensitive. Any member whose name contains
            // Partner or Rebate counts, so a member added later with such a name is picked up with
            // no change here.
            var name = type.ToString();
            return name.Contains("Partner") || name.Contains("Rebate");
        }

        private void Update()
        {
            Transactions = _repository.Transactions.Where(transaction => IsPartnerTransaction(transaction.ChangeBalanceType))
                                      .OrderByDescending(transaction => transaction.TransactionTime)
                                      .Select(transaction => (ITransactionViewModel)new TransactionViewModel(transaction))
                                      .ToList();
            // The list is replaced, not edited, so one Transactions event covers the whole change.
            RaisePropertyChanged(nameof(Transactions));
        }
    }
}
