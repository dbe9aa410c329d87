/*
 * Records a deposit into a trader account as one read-only blotter entry of the fixed Deposit
 * type, keeping the amount, note, numeric transaction id and resulting balance.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    public class DepositBlotterItem : BlotterItemBase, IDepositBlotterItem
    {
        /// <summary>
        /// Shares its parameter list with WithdrawalBlotterItem; amount and balance are both
        /// decimals, so swapping them compiles without error.
        /// </summary>
        public DepositBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, decimal amount, string note, long transactionId, decimal balance, ICIdTraderAccount traderAccount) :
            base(dynamicAndNotUniqueId, BlotterItemType.Deposit, utcItemTime, analyticItemType)
        {
            Amount = amount;
            Note = note;
            TransactionId = transactionId;
            Balance = balance;
            TraderAccount = traderAccount;
        }

        public long TransactionId { get; }
        public decimal Amount { get; }
        public string Note { get; }
        public decimal Balance { get; }
        public ICIdTraderAccount TraderAccount { get; }
    }
}
