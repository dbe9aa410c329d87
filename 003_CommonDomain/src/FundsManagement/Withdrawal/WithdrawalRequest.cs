/*
 * Carries a withdrawal's amount, account and currency as a WCF data contract subtype of
 * TransactionRequest.
 */
using System.Runtime.Serialization;

namespace Common.Domain.FundsManagement.Withdrawal
{
    /// <summary>
    /// The contract name comes from nameof, so renaming the class changes the wire name peers must
    /// match.
    /// </summary>
    [DataContract(Namespace = "Transactions", Name = nameof(WithdrawalRequest))]
    public class WithdrawalRequest : TransactionRequest
    {
        ///////////////////////////////////////////////////////////////
        /////////////////////////// For DataContract serializer (WCF)
        //  do not remove annotations
        [DataMember(Name = "Amount")]
        public decimal Amount { get; set; }
        [DataMember(Name = "Account")]
        public long    Account { get; set; }
        [DataMember(Name = "Currency")]
        public string Currency { get; set; }
    }
}
