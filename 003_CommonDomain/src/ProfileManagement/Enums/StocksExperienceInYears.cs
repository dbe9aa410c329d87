
/*
 * Stock experience levels numbered 0 to 2, unlike ForexExperienceInYears, which starts at 1.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum StocksExperienceInYears
    {
        Low,
        Normal,
        High,
    }
}
