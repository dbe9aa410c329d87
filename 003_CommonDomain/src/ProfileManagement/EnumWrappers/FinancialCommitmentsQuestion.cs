/*
 * Wraps the FinancialCommitments enum answers as fixed static instances with scores, made only
 * through the private New factory, whose isBlank defaults to false.
 */
using Common.Domain.ProfileManagement.Enums;
using FinancialCommitmentsEnum = Common.Domain.ProfileManagement.Enums.FinancialCommitments;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class FinancialCommitmentsQuestion : IFinancialCommitmentsQuestion
	{
		private FinancialCommitmentsQuestion(FinancialCommitmentsEnum? value, int score, bool isBlank)
		{
			Value = value;
			Score = score;
			IsBlank = isBlank;
		}

		public FinancialCommitmentsEnum? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }

		private static FinancialCommitmentsQuestion New(FinancialCommitmentsEnum? value, int score, bool isBlank = false)
		{
			return new FinancialCommitmentsQuestion(value, score, isBlank);
		}

		/// <summary>
		/// Only NotSpecified is blank, and it holds null instead of an enum member.
		/// </summary>
		public static readonly FinancialCommitmentsQuestion NotSpecified = New(null, 0, true);
		public static readonly FinancialCommitmentsQuestion Loan = New(FinancialCommitmentsEnum.Loan, 0);
		public static readonly FinancialCommitmentsQuestion MortgagePayments = New(FinancialCommitmentsEnum.MortgagePayments, 0);
		/// <summary>
		/// NoRegularFinancialCommitments is the only answer that scores, with 5. Loan,
		/// MortgagePayments, Rent and Other all score 0, the same as a blank answer.
		/// </summary>
		public static readonly FinancialCommitmentsQuestion NoRegularFinancialCommitments = New(FinancialCommitmentsEnum.NoRegularFinancialCommitments, 5);
		public static readonly FinancialCommitmentsQuestion Other = New(FinancialCommitmentsEnum.Other, 0);
		public static readonly FinancialCommitmentsQuestion Rent = New(FinancialCommitmentsEnum.Rent, 0);
	}
}
