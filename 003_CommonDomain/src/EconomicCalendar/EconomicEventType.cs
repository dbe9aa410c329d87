/*
 * Lists economic event categories numbered explicitly from 1 to 9. There is no zero member, so
 * default(EconomicEventType) matches no named category.
 */
namespace Common.Domain.EconomicCalendar
{
    public enum EconomicEventType
    {
        InterestRates = 1,
        LiquidityAndBalance = 2,
        ConsumptionAndInflation = 3,
        IndustrialAndNonIndustrialActivity = 4,
        Government = 5,
        ConfidenceIndices = 6,
        Employment = 7,
        CentralBanks = 8,
        Holidays = 9,
    }
}
