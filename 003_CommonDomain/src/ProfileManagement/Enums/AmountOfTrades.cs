/*
 * Trade frequency answers, from more than 40 times down to never, plus not specified.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum AmountOfTrades
    {
        MoreThan40Times = 0,
        From20To30Times = 1,
        UpTo20Times = 2,
        Never = 3,
        NotSpecified = 4
    }
}
