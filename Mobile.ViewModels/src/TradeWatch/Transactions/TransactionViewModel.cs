using System;
using System.Globalization;
using Common.Domain.Trade;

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

    public sealed class TransactionViewModel : ITransactionViewModel
    {
        public TransactionViewModel(ITransaction transaction)
        {
            TransactionId = transaction.Id;
            ChangeBalanceDateTime = transaction.TransactionTime;
            TransactionType = transaction.ChangeBalanceType;
            // Signed, with two decimals: "+12.50", "-3.00".
            AmountString = transaction.Amount.ToString("+0.00;-0.00;0.00", CultureInfo.CurrentCulture);
            Note = transaction.ExternalNote;
        }

        public long TransactionId { get; }

        public DateTime ChangeBalanceDateTime { get; }

        public object TransactionType { get; }

        public string AmountString { get; }

        public string Note { get; }
    }
}
