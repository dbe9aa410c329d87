
/*
 * Answers for how much could be lost, from AllOfIt as 0 to None as 3.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum RiskLosing
    {
        AllOfIt,
        MostOfIt,
        SomeOfIt,
        None
    }
}
