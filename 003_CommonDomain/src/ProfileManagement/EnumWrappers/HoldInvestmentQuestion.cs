/*
 * Provides fixed, shared answer objects for the holding-period question, each pairing a
 * HoldInvestment value with a score and a blank flag. The constructor is private, so callers pick
 * one of the static instances instead of building their own. Scores rise from 0 for day trading to
 * 5 for more than ten years.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class HoldInvestmentQuestion : IHoldInvestmentQuestion
    {
        private HoldInvestmentQuestion(HoldInvestment? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public HoldInvestment? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        private static HoldInvestmentQuestion New(HoldInvestment? value, int score, bool isBlank = false)
        {
            return new HoldInvestmentQuestion(value, score, isBlank);
        }

        /// <summary>
        /// The blank answer has no value and scores 0, the same as day trading, so only IsBlank
        /// tells the two apart.
        /// </summary>
        public static readonly HoldInvestmentQuestion NotSpecified = New(null, 0, true);
        public static readonly IHoldInvestmentQuestion ForDayTrading = New(HoldInvestment.ForDayTrading, 0, false);
        public static readonly IHoldInvestmentQuestion LessThanAYear = New(HoldInvestment.LessThanAYear, 1, false);
        public static readonly IHoldInvestmentQuestion Between1To3Years = New(HoldInvestment.Between1To3Years, 2, false);
        public static readonly IHoldInvestmentQuestion Between3To5Years = New(HoldInvestment.Between3To5Years, 3, false);
        public static readonly IHoldInvestmentQuestion Between5To10Years = New(HoldInvestment.Between5To10Years, 4, false);
        public static readonly IHoldInvestmentQuestion MoreThan10Years = New(HoldInvestment.MoreThan10Years, 5, false);
    }
}
