
/*
 * Period-of-execution answers numbered 0 to 4, with Never as the default 0 and NotSpecified as 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum PeriodOfExecution
    {
        Never,
        InTheLastYear,
        InTheLast2Or3Years,
        MoreThan3YearsAgo,
        NotSpecified
    }
}
