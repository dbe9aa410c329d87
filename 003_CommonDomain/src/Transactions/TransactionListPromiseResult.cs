/*
 * Promise result that holds a transaction sequence and passes true to the base; the sequence
 * reference is stored without enumerating it.
 */
using System.Collections.Generic;
using Common.Domain.Promises;
using Common.Domain.Trade;

namespace Common.Domain.Transactions
{
    public class TransactionListPromiseResult : PromiseResult
    {
        public TransactionListPromiseResult(IEnumerable<ITransaction> transactions)
            : base(true)
        {
            Transactions = transactions;
        }

        public IEnumerable<ITransaction> Transactions { get; }
    }
}
