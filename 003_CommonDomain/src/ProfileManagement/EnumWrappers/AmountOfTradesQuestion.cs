/*
 * Wraps each AmountOfTrades enum answer with a fixed score, as a closed set of static instances
 * built through the private New factory.
 */
using Common.Domain.ProfileManagement.Enums;
using AmountOfTradesEnum = Common.Domain.ProfileManagement.Enums.AmountOfTrades;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class AmountOfTradesQuestion : IAmountOfTradesQuestion
	{
		private AmountOfTradesQuestion(AmountOfTradesEnum? value, int score, bool isBlank)
		{
			Value = value;
			Score = score;
			IsBlank = isBlank;
		}

		public AmountOfTradesEnum? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }

		private static AmountOfTradesQuestion New(AmountOfTradesEnum? value, int score, bool isBlank = false)
		{
			return new AmountOfTradesQuestion(value, score, isBlank);
		}
		/// <summary>
		/// NotSpecified here holds the enum's own NotSpecified member with IsBlank false, so
		/// IsBlank alone does not set it apart from a real answer. It scores 0, like Never.
		/// </summary>
		public static readonly AmountOfTradesQuestion NotSpecified = New(AmountOfTradesEnum.NotSpecified, 0, false);
		public static readonly AmountOfTradesQuestion Never = New(AmountOfTradesEnum.Never, 0, false);
		public static readonly AmountOfTradesQuestion From20To30Times = New(AmountOfTradesEnum.From20To30Times, 5, false);
		public static readonly AmountOfTradesQuestion MoreThan40Times = New(AmountOfTradesEnum.MoreThan40Times, 10, false);
		/// <summary>
		/// Scores follow the trade count, not field order: UpTo20Times 3, From20To30Times 5,
		/// MoreThan40Times 10.
		/// </summary>
		public static readonly AmountOfTradesQuestion UpTo20Times = New(AmountOfTradesEnum.UpTo20Times, 3, false);
	}
}
