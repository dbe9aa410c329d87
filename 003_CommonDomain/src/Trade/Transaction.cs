/*
 * Mutable record of one account balance change: its time, change and transaction kinds, amount, a
 * balance, an external note and optional equity readings. Every member has a public setter and is
 * filled in after the empty constructor.
 */
using System;
using Common.Domain.Instrumentation;

namespace Common.Domain.Trade
{
    public class Transaction : ITransaction, IDomainObjectWithId
    {
        public Transaction()
        {
        }

        public long Id { get; set; }
        public DateTime TransactionTime { get; set; }
        public ChangeBalanceType ChangeBalanceType { get; set; }

        public TransactionType TransactionType { get; set; }
        public decimal Amount { get; set; }
        public decimal Balance { get; set; }
        public string ExternalNote { get; set; }
        public decimal? Equity { get; set; }
        public decimal? MinEquity { get; set; }
        public decimal? MaxEquity { get; set; }
    }
}
