/*
 * Shows the trade app's transactions tab. The base class keeps a UI-thread list of rows built from
 * the repository's balance changes. A subclass's Shows filter picks the changes, they are sorted
 * newest first, and the whole list is rebuilt each time the repository's Transactions raise
 * Changed. TransactionsTabViewModel hides position closes and bonus entries, wraps each change in
 * a TransactionViewModel row, and sums deposits and withdrawals from the same filtered set.
 * Dispose detaches the Changed handler and releases the loading status, so an owner must call it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Domain.Trade;
using Common.Domain.Transactions;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Controls.Loading;
using Mobile.ViewModels.TradeWatch.Transactions;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    /// <summary>A balance change row: its amount, time, note and kind (the trade app's and the partner center's lists).</summary>
    public class TransactionViewModel : ITransactionViewModel
    {
        public TransactionViewModel(ITransaction transaction)
        {
            Transaction = transaction;
            Date = new ValueViewModel<DateTime>(transaction.TransactionTime);
        }

        public ITransaction Transaction { get; }
        public string AmountText => PositionViewModel.FormatMoney(Transaction.Amount);
        public IValueViewModel<DateTime> Date { get; }
        public string ExternalNote => Transaction.ExternalNote;
        public TransactionType Type => Transaction.TransactionType;

        public long TransactionId => Transaction.Id;
        public DateTime ChangeBalanceDateTime => Transaction.TransactionTime;
        /// <summary>
        /// The interface's TransactionType gives the ChangeBalanceType, not the TransactionType
        /// that the public Type property gives, so the two can differ for the same row.
        /// </summary>
        object ITransactionViewModel.TransactionType => Transaction.ChangeBalanceType;
        // Signed, with two decimals: "+12.50", "-3.00".
        public string AmountString => Transaction.Amount.ToString("+0.00;-0.00;0.00", CultureInfo.CurrentCulture);
        public string Note => Transaction.ExternalNote;
    }

    public interface ITransactionsTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<TransactionViewModel> Items { get; }
        string DepositText { get; }
        string WithdrawalText { get; }
        LoadingStatusViewModel LoadingStatusViewModel { get; }
    }

    /// <summary>
    /// Lists rows (newest first) from the account's balance changes that a filter picks, and stays in step with the
    /// repository (which loads them on first use).
    /// </summary>
    public abstract class BalanceChangesTabViewModelBase<TItem> : NotifyPropertyChangedBase, ITabViewModel, IDisposable
    {
        private readonly ILazyTransactionRepository _repository;
        private readonly IUIThreadDispatcher _uiThread;
        private readonly UIThreadCollection<TItem> _items = new UIThreadCollection<TItem>();

        protected BalanceChangesTabViewModelBase(ILazyTransactionRepository repository, IUIThreadDispatcher uiThread)
        {
            _repository = repository;
            _uiThread = uiThread;
            // The loading status is built over the repository and is disposed together with this
            // view model.
            LoadingStatusViewModel = new LoadingStatusViewModel(repository);
            // The handler is attached before the load is requested, so no Changed raised by that
            // load is missed.
            _repository.Transactions.Changed += Refresh;
            _repository.LoadTransactionsIfNeeded();
        }

        public abstract string Title { get; }
        public IUIThreadCollection<TItem> Items => _items;
        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        /// <summary>
        /// Evaluated afresh on every enumeration, so each read sees the repository's current
        /// transactions.
        /// </summary>
        protected IEnumerable<ITransaction> Shown => _repository.Transactions.Where(Shows);

        protected abstract bool Shows(ITransaction transaction);

        protected abstract TItem CreateItem(ITransaction transaction);

        /// <summary>The rows are read where the repository raises; the list the view lays out changes on the UI thread.</summary>
        protected void Refresh()
        {
            // The rows are materialised with ToList before dispatch, so the UI-thread closure
            // works on a fixed snapshot. OrderByDescending is stable: rows with equal times keep
            // the repository's order.
            var rows = Shown.OrderByDescending(t => t.TransactionTime).Select(CreateItem).ToList();
            _uiThread.ExecuteAsync(() =>
            {
                // Every row is replaced on each refresh; the items are new objects each time, not
                // updated in place.
                _items.Clear();
                foreach (var row in rows)
                    _items.Add(row);
                // A null name signals that every property changed. DepositText and WithdrawalText
                // raise nothing of their own, so this is what makes a view re-read them.
                RaisePropertyChanged(null);
            });
        }

        public virtual void Dispose()
        {
            _repository.Transactions.Changed -= Refresh;
            LoadingStatusViewModel.Dispose();
        }
    }

    /// <summary>The trade app's transactions tab: deposits and withdrawals, with their totals below them.</summary>
    [Export(typeof(TransactionsTabViewModel), InstanceKind.PerDependency)]
    public class TransactionsTabViewModel : BalanceChangesTabViewModelBase<TransactionViewModel>, ITransactionsTabViewModel
    {
        /// <summary>
        /// Fills the list once from the transactions the repository already holds, without waiting
        /// for a Changed event.
        /// </summary>
        public TransactionsTabViewModel(ILazyTransactionRepository repository, IUIThreadDispatcher uiThread) : base(repository, uiThread) => Refresh();

        public override string Title => MobileStrings.Transactions;

        /// <summary>
        /// Absolute amounts are summed, so a deposit stored as -50 still adds 50; deposits of 100
        /// and 25.5 give FormatMoney(125.5).
        /// </summary>
        public string DepositText => PositionViewModel.FormatMoney(Shown.Where(t => t.TransactionType == TransactionType.Deposit).Sum(t => Math.Abs(t.Amount)));

        public string WithdrawalText => PositionViewModel.FormatMoney(Shown.Where(t => t.TransactionType == TransactionType.Withdraw).Sum(t => Math.Abs(t.Amount)));

        /// <summary>
        /// Position closes and the four bonus change types are left out. Every other type still
        /// appears as a row, but only Deposit and Withdraw count in the totals.
        /// </summary>
        protected override bool Shows(ITransaction transaction) => transaction.TransactionType != TransactionType.ClosePosition && !BonusTypes.IsBonus(transaction.ChangeBalanceType);

        protected override TransactionViewModel CreateItem(ITransaction transaction) => new TransactionViewModel(transaction);
    }

    /// <summary>The balance changes that are bonuses given, taken back or converted.</summary>
    public static class BonusTypes
    {
        public static bool IsBonus(ChangeBalanceType type) => type is ChangeBalanceType.BalanceDepositNonWithdrawableBonus or ChangeBalanceType.BalanceWithdrawNonWithdrawableBonus
                                                                    or ChangeBalanceType.BalanceWithdrawBonusCompensation or ChangeBalanceType.BalanceDepositConvertedBonus;
    }
}
