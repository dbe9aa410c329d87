/*
 * Maps the five CryptoExperience enum members to fixed scores as a closed set of static instances,
 * and the private constructor means no others exist.
 */
using Common.Domain.ProfileManagement.Enums;
using CryptoExperienceEnum = Common.Domain.ProfileManagement.Enums.CryptoExperience;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class CryptoExperience : ICryptoExperience
	{
		private CryptoExperience(CryptoExperienceEnum? value, int score, bool isBlank = false)
		{
			Value = value;
			Score = score;
			IsBlank = isBlank;
		}
		
		public CryptoExperienceEnum? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }
		
		public static readonly CryptoExperience NotSpecified = new CryptoExperience(null, 0, true);
		/// <summary>
		/// Scores climb 0, 1, 2, 3 from One to Four and then jump to 8 for Five, while NotSpecified
		/// holds null and scores 0.
		/// </summary>
		public static readonly CryptoExperience One = new CryptoExperience(CryptoExperienceEnum.Value1, 0);
		public static readonly CryptoExperience Two = new CryptoExperience(CryptoExperienceEnum.Value2, 1);
		public static readonly CryptoExperience Three = new CryptoExperience(CryptoExperienceEnum.Value3, 2);
		public static readonly CryptoExperience Four = new CryptoExperience(CryptoExperienceEnum.Value4, 3);
		public static readonly CryptoExperience Five = new CryptoExperience(CryptoExperienceEnum.Value5, 8);
	}
}
