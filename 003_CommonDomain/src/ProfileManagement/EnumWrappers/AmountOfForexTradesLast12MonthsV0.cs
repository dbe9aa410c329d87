/*
 * Holds the answers to an earlier form of the forex-trades question. It wraps the same enum as
 * AmountOfForexTradesLast12Months but maps its members to different labels. Instances come only
 * from the private New factory into the static fields, so they can be compared by reference.
 */
using Common.Domain.ProfileManagement.Enums;
using AmountOfForexTradesLast12MonthsEnum = Common.Domain.ProfileManagement.Enums.AmountOfForexTradesLast12Months;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class AmountOfForexTradesLast12MonthsV0 : IQuestionnaireEnum<AmountOfForexTradesLast12MonthsEnum?>
	{
		private AmountOfForexTradesLast12MonthsV0(AmountOfForexTradesLast12MonthsEnum? value, bool isBlank)
		{
			Value = value;
			IsBlank  = isBlank;
		}

		public AmountOfForexTradesLast12MonthsEnum? Value { get; }
		/// <summary>
		/// Score is fixed at 0 for every entry, so no answer here adds to a total, and unlike the
		/// newer class no score is stored.
		/// </summary>
		public int Score => 0;
		public bool IsBlank { get; }

		private static AmountOfForexTradesLast12MonthsV0 New(AmountOfForexTradesLast12MonthsEnum? value, bool isBlank = false)
		{
			return new AmountOfForexTradesLast12MonthsV0(value, isBlank);
		}

		public static readonly AmountOfForexTradesLast12MonthsV0 NotSpecified = New(null, true);
		public static readonly AmountOfForexTradesLast12MonthsV0 From1To100 = New(AmountOfForexTradesLast12MonthsEnum.Range1);
		public static readonly AmountOfForexTradesLast12MonthsV0 From100To500 = New(AmountOfForexTradesLast12MonthsEnum.Range2);
		public static readonly AmountOfForexTradesLast12MonthsV0 MoreThan500 = New(AmountOfForexTradesLast12MonthsEnum.Range3);
		/// <summary>
		/// None wraps Range8, while Range1 to Range3 hold the three trade counts, and Range4 to
		/// Range7 remain as obsolete entries.
		/// </summary>
		public static readonly AmountOfForexTradesLast12MonthsV0 None = New(AmountOfForexTradesLast12MonthsEnum.Range8);
		[System.Obsolete]
		public static readonly AmountOfForexTradesLast12MonthsV0 Range4 = New(AmountOfForexTradesLast12MonthsEnum.Range4);
		[System.Obsolete]
		public static readonly AmountOfForexTradesLast12MonthsV0 Range5 = New(AmountOfForexTradesLast12MonthsEnum.Range5);
		[System.Obsolete]
		public static readonly AmountOfForexTradesLast12MonthsV0 Range6 = New(AmountOfForexTradesLast12MonthsEnum.Range6);
		[System.Obsolete]
		public static readonly AmountOfForexTradesLast12MonthsV0 Range7 = New(AmountOfForexTradesLast12MonthsEnum.Range7);
	}
}
