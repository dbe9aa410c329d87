/*
 * Maps each FinancialInstrumentExperience enum answer to a fixed score as a closed set of static
 * instances. The constructor and New are private, so these fields are the only instances and
 * reference comparison identifies an answer.
 */
using Common.Domain.ProfileManagement.Enums;
using FinancialInstrumentExperienceEnum = Common.Domain.ProfileManagement.Enums.FinancialInstrumentExperience;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class FinancialInstrumentExperience : IFinancialInstrumentExperience
	{
		private FinancialInstrumentExperience(FinancialInstrumentExperienceEnum? financialInstrumentExperience, int score, bool isBlank = false)
		{
			Value = financialInstrumentExperience;
			Score = score;
			IsBlank = isBlank;
		}

		public FinancialInstrumentExperienceEnum? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }

		/// <summary>
		/// New only forwards to the constructor, and isBlank defaults to false so answer fields
		/// pass just a member and a score.
		/// </summary>
		private static FinancialInstrumentExperience New(FinancialInstrumentExperienceEnum? financialInstrumentExperience, int score, bool isBlank = false)
		{
			return new FinancialInstrumentExperience(financialInstrumentExperience, score, isBlank);
		}

		public static readonly FinancialInstrumentExperience NotSpecified = New(null, 0, true);
		/// <summary>
		/// Each single instrument class scores 3, All scores 8 rather than their sum of 12, and
		/// None scores 0.
		/// </summary>
		public static readonly FinancialInstrumentExperience Stocks = New(FinancialInstrumentExperienceEnum.Stocks, 3);
		public static readonly FinancialInstrumentExperience Currencies = New(FinancialInstrumentExperienceEnum.Currencies, 3);
		public static readonly FinancialInstrumentExperience Indices = New(FinancialInstrumentExperienceEnum.Indices, 3);
		public static readonly FinancialInstrumentExperience Commodities = New(FinancialInstrumentExperienceEnum.Commodities, 3);
		public static readonly FinancialInstrumentExperience All = New(FinancialInstrumentExperienceEnum.All, 8);
		public static readonly FinancialInstrumentExperience None = New(FinancialInstrumentExperienceEnum.None, 0);
	}
}
