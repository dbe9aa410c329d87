/*
 * Gives the display label for each of the five SourceOfIncome values. Four use ProfileManagement
 * keys, while Other uses the shared MobileStrings.Other text and so reads the same as the Other
 * label elsewhere. A value without a case throws ArgumentOutOfRangeException naming
 * sourceOfIncome.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class SourceOfIncomeExtensions
    {
        public static string ToText(this SourceOfIncome sourceOfIncome)
        {
            switch (sourceOfIncome)
            {
                case SourceOfIncome.BenefitsBorrowing:
                    return MobileStrings.ProfileManagement_BenefitsBorrowing;
                case SourceOfIncome.Other:
                    return MobileStrings.Other;
                case SourceOfIncome.SavingsInvestments:
                    return MobileStrings.ProfileManagement_SavingsInvestments;
                case SourceOfIncome.Employment:
                    return MobileStrings.ProfileManagement_Employment;
                case SourceOfIncome.Inheritance:
                    return MobileStrings.ProfileManagement_Inheritance;
                default:
                    throw new ArgumentOutOfRangeException("sourceOfIncome", sourceOfIncome, null);
            }
        }
    }
}
