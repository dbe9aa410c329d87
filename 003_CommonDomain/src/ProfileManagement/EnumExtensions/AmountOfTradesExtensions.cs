/*
 * Maps each AmountOfTrades member to display text from the MobileStrings resource class, so the
 * chosen trade frequency shows as localized text.
 */
using System;
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class AmountOfTradesExtensions
    {
        public static string ToText(this AmountOfTrades amountOfTrades)
        {
            switch (amountOfTrades)
            {
                case AmountOfTrades.MoreThan40Times:
                    return MobileStrings.AmountOfTrades_MoreThan40Times;
                case AmountOfTrades.From20To30Times:
                    return MobileStrings.ProfileManagement_20To30Times;
                case AmountOfTrades.UpTo20Times:
                    return MobileStrings.AmountOfTrades_UpTo20Times;
                case AmountOfTrades.Never:
                    return MobileStrings.ProfileManagement_Never;
                default:
                    // Any value other than the four handled members ends up here, for example an
                    // integer cast to the enum, and the exception carries that value.
                    throw new ArgumentOutOfRangeException(nameof(amountOfTrades), amountOfTrades, null);
            }
        }   
    }
}
