/*
 * Defines the shared answers to the marital status question, each a MaritalStatus member paired
 * with a score and built through the private New factory. Because isBlank defaults to false, only
 * NotSpecified is flagged blank.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class MaritalStatusQuestion : IMaritalStatusQuestion
    {
        private MaritalStatusQuestion(MaritalStatus? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public MaritalStatus? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        private static MaritalStatusQuestion New(MaritalStatus? value, int score, bool isBlank = false)
        {
            return new MaritalStatusQuestion(value, score, isBlank);
        }

        /// <summary>
        /// Scores do not follow declaration order: Married scores 2, MarriedWithKids 1,
        /// SingleParent 3, Single 4, and the blank answer 0.
        /// </summary>
        public static readonly MaritalStatusQuestion NotSpecified = New(null, 0, true);
        public static readonly MaritalStatusQuestion Married = New(Enums.MaritalStatus.Married, 2);
        public static readonly MaritalStatusQuestion MarriedWithKids = New(Enums.MaritalStatus.MarriedWithKids, 1);
        public static readonly MaritalStatusQuestion SingleParent = New(Enums.MaritalStatus.SingleParent, 3);
        public static readonly MaritalStatusQuestion Single = New(Enums.MaritalStatus.Single, 4);
    }
}
