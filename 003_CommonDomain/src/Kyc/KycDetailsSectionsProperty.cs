/*
 * Lists the personal detail fields of the KYC details section, numbered explicitly from 0 to 7.
 */
namespace Common.Domain.Kyc
{
    public enum KycDetailsSectionsProperty
    {
        FirstName = 0,
        LastName = 1,
        DateOfBirth = 2,
        Country = 3,
        Phone = 4,
        StreetAddress = 5,
        City = 6,
        Zip = 7
    }
}
