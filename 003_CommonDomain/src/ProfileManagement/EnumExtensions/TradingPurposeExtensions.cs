/*
 * Maps each of the seven TradingPurpose members to its ProfileManagement text in MobileStrings for
 * display, and throws ArgumentOutOfRangeException for any other value.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class TradingPurposeExtensions
    {
        public static string ToText(this TradingPurpose tradingPurpose)
        {
            switch (tradingPurpose)
            {
                case TradingPurpose.BuyAndHoldInvestment:
                    return MobileStrings.ProfileManagement_BuyAndHoldInvestment;
                case TradingPurpose.CapitalPreservation:
                    return MobileStrings.ProfileManagement_CapitalPreservation;
                // HedgingOfExposure reads the longer HedgingOfExposureToAnUnderlyingAsset key, so
                // key names need not match member names.
                case TradingPurpose.HedgingOfExposure:
                    return MobileStrings.ProfileManagement_HedgingOfExposureToAnUnderlyingAsset;
                case TradingPurpose.IntradayTrading:
                    return MobileStrings.ProfileManagement_IntradayTrading;
                case TradingPurpose.InvestmentPortfolioDiversification:
                    return MobileStrings.ProfileManagement_InvestmentPortfolioDiversification;
                case TradingPurpose.ShortTermInvestments:
                    return MobileStrings.ProfileManagement_ShortTermInvestments;
                case TradingPurpose.Speculation:
                    return MobileStrings.ProfileManagement_Speculation;
                default:
                    // Carries the parameter name and the rejected value, for example an integer
                    // cast to TradingPurpose that matches no member.
                    throw new ArgumentOutOfRangeException("tradingPurpose", tradingPurpose, null);
            }
        }
    }
}
