
/*
 * Financial experience details with explicit values: Both is 3, the sum of the first two, and no
 * member is 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum FinancialExperienceDetails
    {
        WorkedInAFinancialInstitution = 1,
        RelevantQualification = 2,
        Both = 3,
        Other = 5
    }
}
