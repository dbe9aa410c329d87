/*
 * Document types serialized through DataContract. Each EnumMember value sets the string used on
 * the wire, so CreditOrDebitCard is written as "Credit or Debit Card".
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement
{
    [DataContract(Name = "DocumentType")]
    public enum DocumentType
    {
        [EnumMember(Value = "Id")]
        Id,

        [EnumMember(Value = "Address")]
        Address,

        [EnumMember(Value = "Other")]
        Other,

        [EnumMember(Value = "Credit or Debit Card")]
        CreditOrDebitCard
    }
}
