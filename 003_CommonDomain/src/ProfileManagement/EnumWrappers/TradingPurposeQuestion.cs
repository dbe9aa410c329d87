/*
 * Defines the shared answers to the trading-purpose question, each a TradingPurpose member built
 * through the private New factory. Because isBlank defaults to false, only NotSpecified, which
 * holds null, is marked blank.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public class TradingPurposeQuestion : ITradingPurposeQuestion
    {
        /// <summary>
        /// With no Equals override, two answers are equal only when they are the same object, which
        /// holds for these shared instances because the constructor is private.
        /// </summary>
        private TradingPurposeQuestion(TradingPurpose? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public TradingPurpose? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        private static TradingPurposeQuestion New(TradingPurpose? value, int score, bool isBlank = false)
        {
            return new TradingPurposeQuestion(value, score, isBlank);
        }

        public static readonly TradingPurposeQuestion NotSpecified = New(null, 0, true);
        /// <summary>
        /// Score is 0 for every instance here, blank included, so only Value and IsBlank
        /// distinguish the answers.
        /// </summary>
        public static readonly TradingPurposeQuestion IntradayTrading = New(Enums.TradingPurpose.IntradayTrading, 0);
        public static readonly TradingPurposeQuestion ShortTermInvestments = New(Enums.TradingPurpose.ShortTermInvestments, 0);
        public static readonly TradingPurposeQuestion Speculation = New(Enums.TradingPurpose.Speculation, 0);
        public static readonly TradingPurposeQuestion HedgingOfExposure = New(Enums.TradingPurpose.HedgingOfExposure, 0);
        public static readonly TradingPurposeQuestion InvestmentPortfolioDiversification = New(Enums.TradingPurpose.InvestmentPortfolioDiversification, 0);
        public static readonly TradingPurposeQuestion BuyAndHoldInvestment = New(Enums.TradingPurpose.BuyAndHoldInvestment, 0);
        public static readonly TradingPurposeQuestion CapitalPreservation = New(Enums.TradingPurpose.CapitalPreservation, 0);
    }
}
