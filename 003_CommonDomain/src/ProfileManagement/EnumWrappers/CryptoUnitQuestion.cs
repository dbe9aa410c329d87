/*
 * Wraps the answer to a question whose choices are four cryptocurrencies. Each choice is a fixed
 * static instance that holds a CryptoUnitQuestion enum member and a score.
 */
using Core.GuiSettings;
using Mobile.LocalizedStrings.Resources;
using CryptoUnitQuestionEnum = Common.Domain.ProfileManagement.Enums.CryptoUnitQuestion;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class CryptoUnitQuestion : ICryptoUnitQuestion
	{
		private CryptoUnitQuestion(CryptoUnitQuestionEnum? value, int score, bool isBlank = false)
		{
			Value = value;
			Score = score;
			IsBlank = isBlank;
		}
		
		public CryptoUnitQuestionEnum? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }
		
		public static readonly CryptoUnitQuestion NotSpecified = new CryptoUnitQuestion(null, 0, true);
		/// <summary>
		/// Value1 to Value4 map in order to the four coins. Only Bitcoin scores, with 10, while
		/// Ethereum, Litecoin, Ripple and the blank NotSpecified all score 0.
		/// </summary>
		public static readonly CryptoUnitQuestion Bitcoin = new CryptoUnitQuestion(CryptoUnitQuestionEnum.Value1, 10);
		public static readonly CryptoUnitQuestion Ethereum = new CryptoUnitQuestion(CryptoUnitQuestionEnum.Value2, 0);
		public static readonly CryptoUnitQuestion Litecoin = new CryptoUnitQuestion(CryptoUnitQuestionEnum.Value3, 0);
		public static readonly CryptoUnitQuestion Ripple = new CryptoUnitQuestion(CryptoUnitQuestionEnum.Value4, 0);
	}
}
