/*
 * Wraps a net-worth range with a score that is worked out from the range, not passed in. Unlike
 * the other answer types it has a public constructor, so callers create instances as needed.
 * Equality and hashing use Value only.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class TotalEstimatedNetWorth : ITotalEstimatedNetWorth
    {
        public TotalEstimatedNetWorth(Enums.TotalEstimatedNetWorth? totalEstimatedNetWorth, bool isBlank = false)
        {
            Value = totalEstimatedNetWorth;
            IsBlank = isBlank;
            Score = GetScore(totalEstimatedNetWorth);
        }

        public Enums.TotalEstimatedNetWorth? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        private static int GetScore(Enums.TotalEstimatedNetWorth? totalEstimatedNetWorth)
        {
            // Only Range2, Range3 and Range4 score, giving 2, 3 and 5. Null and any other member
            // fall through to 0, so those answers score the same as the blank NotSpecified.
            if (totalEstimatedNetWorth.HasValue)
            {
                switch (totalEstimatedNetWorth.Value)
                {
                    case Enums.TotalEstimatedNetWorth.Range2: return 2;
                    case Enums.TotalEstimatedNetWorth.Range3: return 3;
                    case Enums.TotalEstimatedNetWorth.Range4: return 5;
                }
            }

            return 0;
        }

        public override bool Equals(object obj)
        {
            var totalEstimatedNetWorthObj = obj as TotalEstimatedNetWorth;
            // The as cast gives null for other types, so they compare unequal, and instances built
            // separately with the same range compare equal.
            return totalEstimatedNetWorthObj != null && Value == totalEstimatedNetWorthObj.Value;
        }

        public override int GetHashCode()
        {
            // The null-conditional with ?? 0 gives a blank value a hash of 0.
            return Value?.GetHashCode() ?? 0;
        }

        public static readonly TotalEstimatedNetWorth NotSpecified = new TotalEstimatedNetWorth(null, true);
    }
}
