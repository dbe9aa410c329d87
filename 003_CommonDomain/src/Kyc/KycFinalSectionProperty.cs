/*
 * Lists the final KYC section items, the user agreement and three document kinds, numbered 0 to 3.
 */
namespace Common.Domain.Kyc
{
    public enum KycFinalSectionProperty
    {
        UserAgreement = 0,
        IdDocument = 1,
        AddressDocument = 2,
        AdditionalDocument = 3
    }
}
