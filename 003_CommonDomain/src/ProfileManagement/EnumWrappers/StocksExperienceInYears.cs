/*
 * Wraps the stocks-experience enum in shared instances that carry a score, made through the
 * private New factory. Equals compares only Value, so instances holding the same member are equal
 * regardless of score, and GetHashCode is based on the same field.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class StocksExperienceInYears : IStocksExperienceInYears
    {
        private StocksExperienceInYears(Enums.StocksExperienceInYears? stocksExperienceInYears, int score, bool isBlank = false)
        {
            Value = stocksExperienceInYears;
            Score = score;
            IsBlank = isBlank;
        }

        public Enums.StocksExperienceInYears? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        private static StocksExperienceInYears New(Enums.StocksExperienceInYears? stocksExperienceInYears, int score, bool isBlank = false)
        {
            return new StocksExperienceInYears(stocksExperienceInYears, score, isBlank);
        }

        public override bool Equals(object obj)
        {
            var stocksExperienceInYears = obj as StocksExperienceInYears;
            return stocksExperienceInYears != null && Value == stocksExperienceInYears.Value;
        }

        public override int GetHashCode()
        {
            // A nullable with no value hashes to 0, so None can be hashed without throwing.
            return Value.GetHashCode();
        }

        /// <summary>
        /// None is the blank answer and holds null rather than an enum member. The others score 4,
        /// 7 and 10 for Low, Normal and High.
        /// </summary>
        public static readonly StocksExperienceInYears None = New(null, 0, true);
        public static readonly StocksExperienceInYears Low = New(Enums.StocksExperienceInYears.Low, 4);
        public static readonly StocksExperienceInYears Normal = New(Enums.StocksExperienceInYears.Normal, 7);
        public static readonly StocksExperienceInYears High = New(Enums.StocksExperienceInYears.High, 10);
    }
}
