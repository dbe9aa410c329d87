/*
 * Gives the display label for a FinancialCommitments value from MobileStrings. Loan,
 * MortgagePayments, NoRegularFinancialCommitments and Rent use ProfileManagement keys. A value
 * without a case throws ArgumentOutOfRangeException.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class FinancialCommitmentsExtensions
    {
        public static string ToText(this FinancialCommitments financialCommitments)
        {
            switch (financialCommitments)
            {
                case FinancialCommitments.Loan:
                    return MobileStrings.ProfileManagement_Loan;
                case FinancialCommitments.MortgagePayments:
                    return MobileStrings.ProfileManagement_MortgagePayments;
                case FinancialCommitments.NoRegularFinancialCommitments:
                    return MobileStrings.ProfileManagement_NoRegularFinancialCommitments;
                // Uses the shared MobileStrings.Other entry, so editing that text also changes the
                // Other label of SourceOfIncome.
                case FinancialCommitments.Other:
                    return MobileStrings.Other;
                case FinancialCommitments.Rent:
                    return MobileStrings.ProfileManagement_Rent;
                default:
                    throw new ArgumentOutOfRangeException("financialCommitments", financialCommitments, null);
            }
        }
    }
}
