/*
 * Maps a trade side to its label in the app's current language, reading the localized strings.
 */
using System;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization
{
    public static class TradeSideLocalizationExtensions
    {
        /// <summary>
        /// The side's label in the current language: "Buy" or "Sell".
        /// </summary>
        public static string ToLocalizedString(this TradeSide tradeSide)
        {
            switch (tradeSide)
            {
                case TradeSide.Buy: return MobileStrings.Buy;
                case TradeSide.Sell: return MobileStrings.Sell;
                // Any value other than the two named sides, such as a cast integer, throws with
                // that value attached.
                default: throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
            }
        }
    }
}
