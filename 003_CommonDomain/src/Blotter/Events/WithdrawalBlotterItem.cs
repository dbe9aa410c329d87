/*
 * Records a withdrawal from a trader account as one read-only blotter entry of the fixed
 * Withdrawal type. It keeps the amount, note, numeric transaction id and resulting balance, and it
 * mirrors DepositBlotterItem.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    public class WithdrawalBlotterItem : BlotterItemBase, IWithdrawalBlotterItem
    {
        /// <summary>
        /// The parameter order matches DepositBlotterItem's, so callers can build either item from
        /// the same values; nothing here checks the sign of amount.
        /// </summary>
        public WithdrawalBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, decimal amount, string note, long transactionId, decimal balance, ICIdTraderAccount traderAccount) :
            base(dynamicAndNotUniqueId, BlotterItemType.Withdrawal, utcItemTime, analyticItemType)
        {
            Amount = amount;
            Note = note;
            TransactionId = transactionId;
            Balance = balance;
            TraderAccount = traderAccount;
        }

        public decimal Balance { get; }
        public decimal Amount { get; }
        public long TransactionId { get; }
        public string Note { get; }
        public ICIdTraderAccount TraderAccount { get; }
    }
}
