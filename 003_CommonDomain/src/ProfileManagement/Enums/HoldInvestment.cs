
/*
 * Holding period answers ordered from ForDayTrading as 0 to MoreThan10Years as 5.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum HoldInvestment
    {
        ForDayTrading,
        LessThanAYear,
        Between1To3Years,
        Between3To5Years,
        Between5To10Years,
        MoreThan10Years
    }
}
