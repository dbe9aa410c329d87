/*
 * Wraps an EmploymentArea enum value, derives its score in the constructor, and defines value
 * equality, since the public constructor allows many instances for one value.
 */
using Common.Domain.ProfileManagement.Enums;
using EmploymentAreaEnumerator = Common.Domain.ProfileManagement.Enums.EmploymentArea;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class EmploymentArea : IEmploymentArea
	{
		public EmploymentArea(EmploymentAreaEnumerator? employmentArea, bool isBlank = false)
		{
			Value = employmentArea;
			IsBlank = isBlank;
			Score = GetScore(employmentArea);
		}

		public EmploymentAreaEnumerator? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }

		/// <summary>
		/// FinancialServices scores 6, Banking 4, and Administrative, Computers and Legal 2 each;
		/// any other member or null scores 0.
		/// </summary>
		private static int GetScore(EmploymentAreaEnumerator? employmentArea)
		{
			if(employmentArea != null)
			{
				switch (employmentArea.Value)
				{
					case EmploymentAreaEnumerator.Administrative: return 2;
					case EmploymentAreaEnumerator.Banking: return 4;
					case EmploymentAreaEnumerator.FinancialServices: return 6;
					case EmploymentAreaEnumerator.Computers: return 2;
					case EmploymentAreaEnumerator.Legal: return 2;
				}
			}

			return 0;
		}

		/// <summary>
		/// Only Value is compared, so differences in IsBlank are ignored, and GetHashCode maps null
		/// to 0 to match.
		/// </summary>
		public override bool Equals(object obj)
		{
			var item = obj as EmploymentArea;
			return item != null && Value == item.Value;
		}

		public override int GetHashCode()
		{
			return Value?.GetHashCode() ?? 0;
		}

		public static readonly EmploymentArea NotSpecified = new EmploymentArea(null, true);
	}
}
