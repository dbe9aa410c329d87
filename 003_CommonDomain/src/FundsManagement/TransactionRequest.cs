using System.Runtime.Serialization;
using Common.Domain.FundsManagement.Deposit;
using Common.Domain.FundsManagement.Withdrawal;

namespace Common.Domain.FundsManagement
{
    /// <summary>
    /// KnownType entries let the DataContract serializer accept deposit and withdrawal requests
    /// wherever a TransactionRequest is declared.
    /// </summary>
    [DataContract(Namespace = "Transactions", Name = nameof(TransactionRequest))]
    [KnownType(typeof(DepositRequest))]
    [KnownType(typeof(WithdrawalRequest))]
    public class TransactionRequest
    {
        ///////////////////////////////////////////////////////////////
        /////////////////////////// For DataContract serializer (WCF)
        //  do not remove annotations
        // no specific members
    }
}
