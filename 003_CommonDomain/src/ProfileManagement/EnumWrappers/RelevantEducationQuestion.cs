/*
 * Holds the shared answers to the relevant-education question, pairing each RelevantEducation
 * member with a score through the private New factory. Scores rank the yes answers: 6 for both
 * options, 5 for a professional qualification and 4 for a relevant role, while No scores 0.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class RelevantEducationQuestion : IRelevantEducationQuestion
    {
        private RelevantEducationQuestion(RelevantEducation? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public RelevantEducation? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        private static RelevantEducationQuestion New(RelevantEducation? value, int score, bool isBlank = false)
        {
            return new RelevantEducationQuestion(value, score, isBlank);
        }

        /// <summary>
        /// As with the period-of-execution answers, the not-specified entry holds an enum member
        /// instead of null, keeps IsBlank false and scores 0.
        /// </summary>
        public static readonly RelevantEducationQuestion NotSpecified = New(RelevantEducation.NotSpecified, 0);
        public static readonly RelevantEducationQuestion No = New(RelevantEducation.No, 0);
        public static readonly RelevantEducationQuestion YesAsPerBothOptionsAbove = New(RelevantEducation.YesAsPerBothOptionsAbove, 6);
        public static readonly RelevantEducationQuestion YesFromRelevantRole = New(RelevantEducation.YesFromRelevantRole, 4);
        public static readonly RelevantEducationQuestion YesIHaveRelevantProfessionalQualification = New(RelevantEducation.YesIHaveRelevantProfessionalQualification, 5);
    }
}
