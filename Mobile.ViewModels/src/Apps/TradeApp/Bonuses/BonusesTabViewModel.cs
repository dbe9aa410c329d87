/*
 * Shows the bonus balance changes as rows, beside a separate page of the account's bonus totals.
 * The tab hands the transaction repository and UI dispatcher to the shared balance-changes base.
 * Through its two overrides it keeps only bonus change types and wraps each kept transaction in a
 * BonusViewModel. The tab refreshes itself once it is built.
 */
using System;
using Common.Domain.Trade;
using Common.Domain.Transactions;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>A bonus row: its amount, time, note and kind.</summary>
    public class BonusViewModel
    {
        /// <summary>
        /// The time is wrapped once at construction; later changes to the transaction's time are
        /// not reflected in Date.
        /// </summary>
        public BonusViewModel(ITransaction transaction)
        {
            Transaction = transaction;
            Date = new ValueViewModel<DateTime>(transaction.TransactionTime);
        }

        public ITransaction Transaction { get; }
        /// <summary>
        /// Amount and note are read from the transaction on each get, so they follow the
        /// transaction object.
        /// </summary>
        public string AmountText => PositionViewModel.FormatMoney(Transaction.Amount);
        public IValueViewModel<DateTime> Date { get; }
        public string ExternalNote => Transaction.ExternalNote;
        public ChangeBalanceType Type => Transaction.ChangeBalanceType;
    }

    public interface IMainBonusesTabViewModel
    {
        IBonusesPageViewModel BonusesPageViewModel { get; }
    }

    /// <summary>The bonuses tab: the bonus balance changes, with the account's bonus figures below them.</summary>
    [Export(typeof(BonusesTabViewModel), InstanceKind.PerDependency)]
    public class BonusesTabViewModel : BalanceChangesTabViewModelBase<BonusViewModel>, IMainBonusesTabViewModel
    {
        public BonusesTabViewModel(ILazyTransactionRepository repository, IBonusesPageViewModel bonusesPageViewModel, IUIThreadDispatcher uiThread) : base(repository, uiThread)
        {
            BonusesPageViewModel = bonusesPageViewModel;
            // Runs last, after the bonuses page is set, so the tab is complete before its list is
            // first filled.
            Refresh();
        }

        public override string Title => MobileStrings.Bonuses;

        public IBonusesPageViewModel BonusesPageViewModel { get; }

        /// <summary>
        /// BonusTypes decides which change types count as bonuses; other transactions get no row
        /// here.
        /// </summary>
        protected override bool Shows(ITransaction transaction) => BonusTypes.IsBonus(transaction.ChangeBalanceType);

        protected override BonusViewModel CreateItem(ITransaction transaction) => new BonusViewModel(transaction);
    }
}
