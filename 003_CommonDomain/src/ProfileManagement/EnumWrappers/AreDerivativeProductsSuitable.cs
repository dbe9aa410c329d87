/*
 * Wraps a yes/no answer in three fixed instances: Yes scores 10, No scores 0, and NotSpecified
 * holds null with IsBlank set.
 */
using Core.GuiSettings;
using Mobile.LocalizedStrings.Resources;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class AreDerivativeProductsSuitable : IAreDerivativeProductsSuitable
	{
		/// <summary>
		/// The private constructor keeps these three fields the only instances, so answers can be
		/// compared by reference.
		/// </summary>
		private AreDerivativeProductsSuitable(bool? value, int score, bool isBlank = false)
		{
			Value = value;
			Score = score;
			IsBlank = isBlank;
		}
		
		public bool? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }
		
		public static readonly AreDerivativeProductsSuitable NotSpecified = new AreDerivativeProductsSuitable(null, 0, true);
		public static readonly AreDerivativeProductsSuitable Yes = new AreDerivativeProductsSuitable(true, 10);
		public static readonly AreDerivativeProductsSuitable No = new AreDerivativeProductsSuitable(false, 0);

	}
}
