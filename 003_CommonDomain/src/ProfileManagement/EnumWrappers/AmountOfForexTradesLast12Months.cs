/*
 * Defines a closed set of answers to a questionnaire question, each pairing a member of the enum
 * of the same name with a fixed score and a blank flag. The constructor and the New factory are
 * private, so the static readonly fields are the only instances and answers can be compared by
 * reference. Scores rise 0, 1, 2, 3 and then jump to 6 for MoreThan50.
 */
using Common.Domain.ProfileManagement.Enums;
using AmountOfForexTradesLast12MonthsEnum = Common.Domain.ProfileManagement.Enums.AmountOfForexTradesLast12Months;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class AmountOfForexTradesLast12Months : IAmountOfForexTradesLast12Months
	{
		private AmountOfForexTradesLast12Months(AmountOfForexTradesLast12MonthsEnum? value, int score, bool isBlank)
		{
			Value = value;
			Score = score;
			IsBlank = isBlank;
		}

		public AmountOfForexTradesLast12MonthsEnum? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }

		private static AmountOfForexTradesLast12Months New(AmountOfForexTradesLast12MonthsEnum? value, int score, bool isBlank = false)
		{
			return new AmountOfForexTradesLast12Months(value, score, isBlank);
		}

		/// <summary>
		/// NotSpecified is the only entry with a null Value and IsBlank true, and its score of 0
		/// matches None.
		/// </summary>
		public static readonly AmountOfForexTradesLast12Months NotSpecified = New(null, 0, true);
		public static readonly AmountOfForexTradesLast12Months None = New(AmountOfForexTradesLast12MonthsEnum.Range1, 0, false);
		public static readonly AmountOfForexTradesLast12Months From1To5 = New(AmountOfForexTradesLast12MonthsEnum.Range2, 1, false);
		public static readonly AmountOfForexTradesLast12Months From6To20 = New(AmountOfForexTradesLast12MonthsEnum.Range3, 2, false);
		public static readonly AmountOfForexTradesLast12Months From21To50 = New(AmountOfForexTradesLast12MonthsEnum.Range4, 3, false);
		public static readonly AmountOfForexTradesLast12Months MoreThan50 = New(AmountOfForexTradesLast12MonthsEnum.Range5, 6, false);
		/// <summary>
		/// The three obsolete entries still wrap Range6 to Range8 with score 0, and any use of them
		/// raises a compiler warning.
		/// </summary>
		[System.Obsolete]
		public static readonly AmountOfForexTradesLast12Months Range6 = New(AmountOfForexTradesLast12MonthsEnum.Range6, 0, false);
		[System.Obsolete]
		public static readonly AmountOfForexTradesLast12Months Range7 = New(AmountOfForexTradesLast12MonthsEnum.Range7, 0, false);
		[System.Obsolete]
		public static readonly AmountOfForexTradesLast12Months Range8 = New(AmountOfForexTradesLast12MonthsEnum.Range8, 0, false);
	}
}
