
/*
 * Seven net worth bands, from Range1 as 0 through Range7 as 6.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum TotalEstimatedNetWorth
    {
        Range1,
        Range2,
        Range3,
        Range4,
        Range5,
        Range6,
        Range7
    }
 }
