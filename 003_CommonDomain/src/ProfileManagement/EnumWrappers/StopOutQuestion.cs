/*
 * Holds three shared answers to a yes/no stop-out question. Yes scores 10 and No scores 0, while
 * NotSpecified has a null value, scores 0 and is marked blank. The constructor is private.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class StopOutQuestion : IStopOutQuestion
    {
        private StopOutQuestion(bool? value, int score, bool isBlank = false)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public bool? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        public static readonly StopOutQuestion NotSpecified = new StopOutQuestion(null, 0, true);
        public static readonly StopOutQuestion Yes = new StopOutQuestion(true, 10);
        public static readonly StopOutQuestion No = new StopOutQuestion(false, 0);
    }
}
