/*
 * Wraps a yes/no answer as three fixed instances created through the private constructor: Yes
 * scores 8, No scores 0, and NotSpecified holds null with IsBlank true.
 */
using Core.GuiSettings;
using Mobile.LocalizedStrings.Resources;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class CryptoExchangeQuestion : ICryptoExchangeQuestion
	{
		/// <summary>
		/// isBlank defaults to false, so only NotSpecified passes it.
		/// </summary>
		private CryptoExchangeQuestion(bool? value, int score, bool isBlank = false)
		{
			Value = value;
			Score = score;
			IsBlank = isBlank;
		}
		
		public bool? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }
		
		public static readonly CryptoExchangeQuestion NotSpecified = new CryptoExchangeQuestion(null, 0, true);
		public static readonly CryptoExchangeQuestion Yes = new CryptoExchangeQuestion(true, 8);
		public static readonly CryptoExchangeQuestion No = new CryptoExchangeQuestion(false, 0);

	}
}
