/*
 * Wraps an AnnualIncome enum value, works out its score once at construction, and compares
 * instances by value, since the public constructor allows many instances.
 */
using Common.Domain.ProfileManagement.Enums;
using AnnualIncomeEnumerator = Common.Domain.ProfileManagement.Enums.AnnualIncome;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class AnnualIncome : IAnnualIncome
	{
		public AnnualIncome(AnnualIncomeEnumerator? annualIncome, bool isBlank = false)
		{
			Value = annualIncome;
			IsBlank = isBlank;
			Score = GetScore(annualIncome);
		}
        
		public AnnualIncomeEnumerator? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }

		/// <summary>
		/// Only Range2, Range3 and Range7 score, with 2, 3 and 4; every other member and null fall
		/// through to 0.
		/// </summary>
		private static int GetScore(AnnualIncomeEnumerator? employmentArea)
		{
			if(employmentArea != null)
			{
				switch (employmentArea.Value)
				{
					case AnnualIncomeEnumerator.Range2: return 2;
					case AnnualIncomeEnumerator.Range3: return 3;
					case AnnualIncomeEnumerator.Range7: return 4;
				}
			}

			return 0;
		}

		/// <summary>
		/// Equality ignores IsBlank, so NotSpecified equals new AnnualIncome(null), and GetHashCode
		/// returns 0 for null to stay consistent with this.
		/// </summary>
		public override bool Equals(object obj)
		{
			var item = obj as AnnualIncome;
			return item != null && Value == item.Value;
		}

		public override int GetHashCode()
		{
			return Value?.GetHashCode() ?? 0;
		}

		public static readonly AnnualIncome NotSpecified = new AnnualIncome(null, true);
	}
}
