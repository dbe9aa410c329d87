/*
 * Supplies the display text for a PeriodOfExecution answer, each from a ProfileManagement
 * resource: never, within the last year, within the last two or three years, or more than three
 * years ago. Any other value raises ArgumentOutOfRangeException naming periodOfExecution.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class PeriodOfExecutionExtensions
    {
        public static string ToText(this PeriodOfExecution periodOfExecution)
        {
            switch (periodOfExecution)
            {
                case PeriodOfExecution.Never:
                    return MobileStrings.ProfileManagement_Never;
                case PeriodOfExecution.InTheLast2Or3Years:
                    return MobileStrings.ProfileManagement_InTheLast2Or3Years;
                case PeriodOfExecution.InTheLastYear:
                    return MobileStrings.ProfileManagement_InTheLastYear;
                case PeriodOfExecution.MoreThan3YearsAgo:
                    return MobileStrings.ProfileManagement_MoreThan3YearsAgo;
                default:
                    throw new ArgumentOutOfRangeException("periodOfExecution", periodOfExecution, null);
            }
        }
    }
}
