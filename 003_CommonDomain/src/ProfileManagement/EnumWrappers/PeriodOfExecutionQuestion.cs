/*
 * Lists the shared answers to the question of when trades were last executed, each a
 * PeriodOfExecution member with a score, created through the private New factory.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class PeriodOfExecutionQuestion : IPeriodOfExecutionQuestion
    {
        private PeriodOfExecutionQuestion(PeriodOfExecution? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public PeriodOfExecution? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        private static PeriodOfExecutionQuestion New(PeriodOfExecution? value, int score, bool isBlank = false)
        {
            return new PeriodOfExecutionQuestion(value, score, isBlank);
        }

        /// <summary>
        /// The not-specified answer holds the enum's own NotSpecified member rather than null, and
        /// through New's default it is not flagged blank, so every instance here has a Value and
        /// IsBlank false. Scores are 5 for the last year, 3 for two or three years, 1 for more than
        /// three years, and 0 otherwise.
        /// </summary>
        public static readonly PeriodOfExecutionQuestion NotSpecified = New(PeriodOfExecution.NotSpecified, 0);
        public static readonly PeriodOfExecutionQuestion Never = New(PeriodOfExecution.Never, 0);
        public static readonly PeriodOfExecutionQuestion InTheLastYear = New(PeriodOfExecution.InTheLastYear, 5);
        public static readonly PeriodOfExecutionQuestion MoreThan3YearsAgo = New(PeriodOfExecution.MoreThan3YearsAgo, 1);
        public static readonly PeriodOfExecutionQuestion InTheLast2Or3Years = New(PeriodOfExecution.InTheLast2Or3Years, 3);
    }
}
