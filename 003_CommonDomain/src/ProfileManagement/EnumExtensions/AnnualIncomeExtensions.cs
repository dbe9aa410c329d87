/*
 * Turns an AnnualIncome range into the text shown to the user. Some ranges return a fixed literal
 * and others return a StaticStrings resource, and an unhandled value throws.
 */
using System;
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings.Resources;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class AnnualIncomeExtensions
    {
        public static string ToLocalizedString(this AnnualIncome annualIncome)
        {
            switch (annualIncome)
            {
                // Ranges 1 to 3 and 7 return hard-coded text, so changing their wording means
                // editing these literals, not the resource file.
                case AnnualIncome.Range1:
                    return "<EUR 10 000";
                case AnnualIncome.Range2:
                    return "EUR 10 001 - 50 000";
                case AnnualIncome.Range3:
                    return "EUR 50 001 - 100 000";
                case AnnualIncome.Range4:
                    return StaticStrings.AnnualIncome_Range4;
                case AnnualIncome.Range5:
                    return StaticStrings.AnnualIncome_Range5;
                case AnnualIncome.Range6:
                    return StaticStrings.AnnualIncome_Range6;
                case AnnualIncome.Range7:
                    return ">EUR 100 001";
                default:
                    // An undefined enum value, such as a cast integer, throws here and the
                    // exception carries that value.
                    throw new ArgumentOutOfRangeException(nameof(annualIncome), annualIncome, null);
            }
        }
    }
}
