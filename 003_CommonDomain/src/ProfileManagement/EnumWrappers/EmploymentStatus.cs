/*
 * Wraps an EmploymentStatus enum value, computes its score once in the constructor through
 * GetScore, and treats two instances as equal when their enum values match.
 */
using Common.Domain.ProfileManagement.Enums;
using EmploymentStatusEnumerator = Common.Domain.ProfileManagement.Enums.EmploymentStatus;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public class EmploymentStatus : IEmploymentStatus
	{
		public EmploymentStatus(EmploymentStatusEnumerator? employmentStatus, bool isBlank = false)
		{
			Value = employmentStatus;
			IsBlank = isBlank;
			Score = GetScore(employmentStatus);
		}

		public EmploymentStatusEnumerator? Value { get; }
		public int Score { get; }
		public bool IsBlank { get; }

		/// <summary>
		/// Both working statuses (employed, self-employed) score 5. Every other status and null score 0.
		/// </summary>
		private static int GetScore(EmploymentStatusEnumerator? employmentStatus)
		{
			// The null check comes first because reading .Value on a null nullable would throw
			// InvalidOperationException.
			if(employmentStatus != null)
			{
				switch (employmentStatus.Value)
				{
					case EmploymentStatusEnumerator.Employed: 
					case EmploymentStatusEnumerator.SelfEmployed: return 5;
					default:
						return 0;
				}
			}

			return 0;
		}

		/// <summary>
		/// IsBlank is not compared, so NotSpecified equals any instance built from null, and
		/// hashing null to 0 keeps GetHashCode consistent with this.
		/// </summary>
		public override bool Equals(object obj)
		{
			var item = obj as EmploymentStatus;
			return item != null && Value == item.Value;
		}

		public override int GetHashCode()
		{
			return Value?.GetHashCode() ?? 0;
		}

		public static readonly EmploymentStatus NotSpecified = new EmploymentStatus(null, true);
	}
}
