using System.Runtime.Serialization;

namespace Common.Domain.FundsManagement.Deposit
{
    /// <summary>
    /// Has no data of its own; the derived contract type alone marks a deposit.
    /// </summary>
    [DataContract(Namespace = "Transactions", Name = nameof(DepositRequest))]
    public class DepositRequest : TransactionRequest
    {
        ///////////////////////////////////////////////////////////////
        /////////////////////////// For DataContract serializer (WCF)
        //  do not remove annotations
        // no specific members
    }
}
