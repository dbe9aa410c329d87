/*
 * Answer ranges for the number of stock trades in the last 12 months, valued 0 to 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum AmountOfStocksTradesLast12Months
    {
        Range1 = 0,
        Range2 = 1,
        Range3 = 2,
        Range4 = 3,
        Range5 = 4
    }
}
