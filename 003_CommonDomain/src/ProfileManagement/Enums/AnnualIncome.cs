/*
 * Annual income answer ranges, Range1 to Range7, valued 0 to 6.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum AnnualIncome
    {
        Range1 = 0,
        Range2 = 1,
        Range3 = 2,
        Range4 = 3,
        Range5 = 4,
        Range6 = 5,
        Range7 = 6
    }
}
