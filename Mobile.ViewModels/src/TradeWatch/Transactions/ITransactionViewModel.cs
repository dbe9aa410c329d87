using System;

namespace Mobile.ViewModels.TradeWatch.Transactions
{
    /// <summary>A row of a list of balance transactions.</summary>
    public interface ITransactionViewModel
    {
        long TransactionId { get; }

        DateTime ChangeBalanceDateTime { get; }

        object TransactionType { get; }

        string AmountString { get; }

        string Note { get; }
    }
}
