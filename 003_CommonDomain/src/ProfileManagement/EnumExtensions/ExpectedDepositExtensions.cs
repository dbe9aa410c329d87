/*
 * Turns an ExpectedDeposit band into its MobileStrings label for display. The four members run
 * from under 10000 to over 100001 euro. Each key is chosen per member rather than derived from the
 * member name. Any other value throws ArgumentOutOfRangeException with the rejected value.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class ExpectedDepositExtensions
    {
        public static string ToText(this ExpectedDeposit expectedDeposit)
        {
            switch (expectedDeposit)
            {
                case ExpectedDeposit.Less10000Euro:
                    return MobileStrings.ProfileManagement_Less10000Euro;
                case ExpectedDeposit.Between10001To50000Euro:
                    return MobileStrings.ProfileManagement_Between10001And50000Euro;
                case ExpectedDeposit.Between50001To100000Euro:
                    return MobileStrings.ProfileManagement_Between50000And100000Euro;
                case ExpectedDeposit.MoreThan100001Euro:
                    return MobileStrings.ProfileManagement_More100001Euro;
                default:
                    throw new ArgumentOutOfRangeException("expectedDeposit", expectedDeposit, null);
            }
        }
    }
}
