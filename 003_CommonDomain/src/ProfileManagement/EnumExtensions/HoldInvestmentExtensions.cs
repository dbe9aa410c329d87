/*
 * Converts a HoldInvestment holding period into display text for all six members, from day trading
 * through more than ten years. Its resource keys carry a HoldInvestment_ prefix, not the
 * ProfileManagement_ prefix that most sibling extensions use. Any unlisted value, such as an
 * undefined cast, throws ArgumentOutOfRangeException.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class HoldInvestmentExtensions
    {
        public static string ToText(this HoldInvestment holdInvestment)
        {
            switch (holdInvestment)
            {
                case HoldInvestment.Between1To3Years:
                    return MobileStrings.HoldInvestment_Between1To3Years;
                case HoldInvestment.Between3To5Years:
                    return MobileStrings.HoldInvestment_Between3To5Years;
                case HoldInvestment.Between5To10Years:
                    return MobileStrings.HoldInvestment_Between5To10Years;
                case HoldInvestment.ForDayTrading:
                    return MobileStrings.HoldInvestment_ForDayTrading;
                case HoldInvestment.MoreThan10Years:
                    return MobileStrings.HoldInvestment_MoreThan10Years;
                case HoldInvestment.LessThanAYear:
                    return MobileStrings.HoldInvestment_LessThanAYear;
                default:
                    throw new ArgumentOutOfRangeException("holdInvestment", holdInvestment, null);
            }
        }
    }
}
