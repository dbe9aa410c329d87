
/*
 * Forex experience levels numbered 1 to 4, so the default value 0 matches no member.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum ForexExperienceInYears
    {
        Low = 1,
        Normal = 2,
        High = 3,
        VeryHigh = 4
    }
}
