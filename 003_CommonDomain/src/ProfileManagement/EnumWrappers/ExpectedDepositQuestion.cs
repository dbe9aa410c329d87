/*
 * Pairs each ExpectedDeposit enum member with a fixed score, as a closed set of static instances
 * built through the private New factory. The score grows with the deposit band.
 */
using Core.GuiSettings;
using Mobile.LocalizedStrings.Resources;
using ExpectedDepositEnum = Common.Domain.ProfileManagement.Enums.ExpectedDeposit;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class ExpectedDepositQuestion : IExpectedDepositQuestion
	{
		private ExpectedDepositQuestion(ExpectedDepositEnum? value, int score, bool isBlank)
		{
			Value = value;
			Score = score;
			IsBlank = isBlank;
		}
		
		public ExpectedDepositEnum? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }

		private static ExpectedDepositQuestion New(ExpectedDepositEnum? value, int score, bool isBlank = false)
		{
			return new ExpectedDepositQuestion(value, score, isBlank);
		}
		
		/// <summary>
		/// NotSpecified is typed as the class, while the four answer fields are typed as
		/// IExpectedDepositQuestion, so those are read through the interface.
		/// </summary>
		public static readonly ExpectedDepositQuestion NotSpecified = New(null, 0, true);
		/// <summary>
		/// Scores per band: below 10000 gives 0, then 2, 3 and 5.
		/// </summary>
		public static readonly IExpectedDepositQuestion Less10000 = New(ExpectedDepositEnum.Less10000Euro, 0, false);
		public static readonly IExpectedDepositQuestion Between10001And50000 = New(ExpectedDepositEnum.Between10001To50000Euro, 2, false);
		public static readonly IExpectedDepositQuestion Between50001And100000 = New(ExpectedDepositEnum.Between50001To100000Euro, 3, false);
		public static readonly IExpectedDepositQuestion More100001 = New(ExpectedDepositEnum.MoreThan100001Euro, 5, false);
	}
}
