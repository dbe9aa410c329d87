/*
 * Holds three shared answers to a yes/no leverage question. Yes scores 5 and No scores 0, while
 * NotSpecified has a null value, scores 0 and is flagged blank. Callers use these instances
 * because the constructor is private.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class LeverageQuestion : ILeverageQuestion
    {
        private LeverageQuestion(bool? value, int score, bool isBlank = false)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public bool? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        public static readonly LeverageQuestion NotSpecified = new LeverageQuestion(null, 0, true);
        public static readonly LeverageQuestion Yes = new LeverageQuestion(true, 5);
        public static readonly LeverageQuestion No = new LeverageQuestion(false, 0);
    }
}
