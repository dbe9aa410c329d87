/*
 * Defines the shared answers to how much of an investment the user would risk losing, each a
 * RiskLosing member with a score built through the private New factory.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class RiskLosingQuestion : IRiskLosingQuestion
    {
        private RiskLosingQuestion(RiskLosing? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public RiskLosing? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        private static RiskLosingQuestion New(RiskLosing? value, int score, bool isBlank = false)
        {
            return new RiskLosingQuestion(value, score, isBlank);
        }

        /// <summary>
        /// Scores fall from 5 for all of it, to 4 for most and 3 for some, down to 0 for none. The
        /// blank answer also scores 0 but holds a null value.
        /// </summary>
        public static readonly RiskLosingQuestion NotSpecified = New(null, 0, true);
        public static readonly RiskLosingQuestion AllOfIt = New(RiskLosing.AllOfIt, 5);
        public static readonly RiskLosingQuestion MostOfIt = New(RiskLosing.MostOfIt, 4);
        public static readonly RiskLosingQuestion SomeOfIt = New(RiskLosing.SomeOfIt, 3);
        public static readonly RiskLosingQuestion None = New(RiskLosing.None, 0);
    }
}
