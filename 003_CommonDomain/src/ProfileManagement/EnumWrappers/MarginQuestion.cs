/*
 * Offers shared answer objects for the margin question, each wrapping a MarginQuestion enum member
 * with a score. The constructor is private, so only the instances declared here exist.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class MarginQuestion : IMarginQuestion
    {
        private MarginQuestion(Enums.MarginQuestion? value, int score, bool isBlank = false)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public Enums.MarginQuestion? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        public static MarginQuestion NotSpecified = new MarginQuestion(null, 0, true);
        public static MarginQuestion Eur20000 = new MarginQuestion(Enums.MarginQuestion.Value1, 0);
        public static MarginQuestion Eur5000000 = new MarginQuestion(Enums.MarginQuestion.Value2, 0);
        /// <summary>
        /// Eur1000 is the only answer with a nonzero score, 10, and the other amounts and the blank
        /// answer all score 0.
        /// </summary>
        public static MarginQuestion Eur1000 = new MarginQuestion(Enums.MarginQuestion.Value3, 10);
        public static MarginQuestion Eur10000 = new MarginQuestion(Enums.MarginQuestion.Value4, 0);
    }
}
