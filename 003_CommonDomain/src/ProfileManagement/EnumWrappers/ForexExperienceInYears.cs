/*
 * Maps answers about years of forex experience to the ForexExperienceInYears enum and a score, as
 * fixed instances made by the private constructor.
 */
using Common.Domain.ProfileManagement.Enums;
using ForexExperienceInYearsEnum = Common.Domain.ProfileManagement.Enums.ForexExperienceInYears;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class ForexExperienceInYears : IForexExperienceInYears
	{
		private ForexExperienceInYears(ForexExperienceInYearsEnum? value, int score, bool isBlank = false)
		{
			Value = value;
			Score = score;
			IsBlank = isBlank;
		}

		public ForexExperienceInYearsEnum? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }

		/// <summary>
		/// NotSpecified is the only blank entry, with a null Value.
		/// </summary>
		public static readonly ForexExperienceInYears NotSpecified = new ForexExperienceInYears(null, 0, true);
		/// <summary>
		/// The enum members are level names, mapped in order: Low, Normal, High and VeryHigh score
		/// 0, 4, 7 and 10.
		/// </summary>
		public static readonly ForexExperienceInYears None = new ForexExperienceInYears(ForexExperienceInYearsEnum.Low, 0);
		public static readonly ForexExperienceInYears From1To3Years = new ForexExperienceInYears(ForexExperienceInYearsEnum.Normal, 4);
		public static readonly ForexExperienceInYears From4To7Years = new ForexExperienceInYears(ForexExperienceInYearsEnum.High, 7);
		public static readonly ForexExperienceInYears Over8Years = new ForexExperienceInYears(ForexExperienceInYearsEnum.VeryHigh, 10);
	}
}
