/*
 * Expected deposit bands in euros, from under 10,000 to over 100,001, with implicit values 0 to 3.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum ExpectedDeposit
    {
        Less10000Euro,
        Between10001To50000Euro,
        Between50001To100000Euro,
        MoreThan100001Euro
    }
}
