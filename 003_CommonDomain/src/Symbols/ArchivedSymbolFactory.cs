/*
 * Builds a Symbol for an archived entry from four real values: id, name, description and the UTC
 * time of the last update. Every other argument is a zero, an empty string, an empty array, false,
 * null or a fixed enum member. The two asset arguments come from CreateEmptyAsset.
 */
using System;
using Common.Domain.Symbols.GuaranteedStopLoss;
using Common.Domain.Symbols.TradingSessions;

namespace Common.Domain.Symbols
{
    public static class ArchivedSymbolFactory
    {
        /// <summary>
        /// The Symbol constructor takes its arguments by position, so adding or reordering a Symbol
        /// parameter means editing this list in step with it.
        /// </summary>
        public static Symbol CreateArchivedSymbol (long id,
                                                   string name, 
                                                   string description, 
                                                   DateTime utcLastUpdateTime)
        {
            // Apart from the four inputs, the non-empty choices are TimeZoneInfo.Utc,
            // TradingMode.FullAccess, one true flag and an EmptySymbolFuturesSettings instance.
            // GracePeriod(0) sits on the lower edge of its 0 to 100 range, so it does not throw.
            return new Symbol (
                id,
                name,
                new AssetClass(),
                new SymbolCategory(0, new AssetClass()),
                new VolumeConstraints(0, 0, 0 ,0),
                new SizeConstraints(0, 0, 0),
                new DigitsInfo(0, 0),
                new SymbolTradingInterval[0],
                CreateEmptyAsset(),
                CreateEmptyAsset(), 
                false,
                description,
                0,
                string.Empty,
                new SymbolSwap(0m, 0m),
                0,
                0,
                CommissionType.UsdPerMillionUsdVolume,
                0.0m,
                string.Empty,
                MinCommissionType.Asset,
                false,
                false,
                string.Empty,
                string.Empty,
                utcLastUpdateTime,
                false,
                0m,
                new GracePeriod(0),
                TimeZoneInfo.Utc,
                null,
                TradingMode.FullAccess,
                false,
                0, 
                0,
                0,
                0,
                SymbolDistanceType.DistanceInPoints,
                0,
                SwapCalculationType.Points,
                null,
                string.Empty,
                string.Empty,
                true,
                0, 
                new EmptySymbolFuturesSettings(),
                Array.Empty<ISymbolHoliday>(),
                string.Empty
                );
        }

        /// <summary>
        /// This is called twice, so each asset argument gets its own instance: an AssetInfo with id
        /// 0 and empty text, type Currency, and all three flags false.
        /// </summary>
        private static Asset CreateEmptyAsset()
        {
            return new Asset(new AssetInfo(0, string.Empty, 0), string.Empty, string.Empty, string.Empty, AssetType.Currency, false, false, false);
        }
    }
}
