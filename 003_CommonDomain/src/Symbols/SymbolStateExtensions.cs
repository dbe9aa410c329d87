/*
 * Translates a SymbolState into the status icon and the localized tooltip text shown for a symbol,
 * and sorts states into disabled and market-break groups. The icon and tooltip switches throw
 * ArgumentOutOfRangeException for any state they do not list, so a new SymbolState member has to
 * be added to both. The two predicates instead return false for unlisted states.
 * IsSymbolDisabledOrMarketBreak combines the public IsSymbolDisabled with the private
 * IsMarketBreak.
 */
using System;
using Common.Domain.Symbols.SymbolStatus;
using Mobile.LocalizedStrings;

namespace Common.Domain.Symbols
{
    public static class SymbolStateExtensions
    {
        public static SymbolStatusIcon ToSymbolStatusIcon(this SymbolState symbolState)
        {
            switch (symbolState)
            {
                // States that carry no usable trading information all share the Unknown icon.
                case SymbolState.Unknown:
                case SymbolState.Absent:
                case SymbolState.NotApplicable:
                    return SymbolStatusIcon.Unknown;

                case SymbolState.TradingEnabledAndMarketOpen:
                    return SymbolStatusIcon.Open;

                // Every state paired with a closed market lands here, whatever its account
                // restrictions; these are the same four states IsMarketBreak accepts.
                case SymbolState.CloseOnlyForAccountAndMarketClose:
                case SymbolState.ShortTradingDisabledAndMarketClose:
                case SymbolState.TradingEnabledAndMarketClose:
                case SymbolState.CloseOnlyAndMarketClose:
                    return SymbolStatusIcon.MarketBreak;

                case SymbolState.DisabledForLr:
                case SymbolState.FullyDisabled:
                case SymbolState.FullyDisabledForAccount:
                    return SymbolStatusIcon.Closed;

                // Trading is disabled but pending orders can still execute, so these get their own
                // icon rather than Closed.
                case SymbolState.CloseOnlyForAccountAndDisabledWithPendingsExecution:
                case SymbolState.TradingDisabledWithPendingsExecution:
                    return SymbolStatusIcon.PendingOrdersAvailable;

                case SymbolState.CloseOnlyAndMarketOpen:
                case SymbolState.CloseOnlyForAccountAndMarketOpen:
                    return SymbolStatusIcon.ClosingOnly;

                // An open market with short trading disabled leaves only buying, hence the
                // LongOnly icon.
                case SymbolState.ShortTradingDisabledAndMarketOpen:
                    return SymbolStatusIcon.LongOnly;
                
                default: 
                    throw new ArgumentOutOfRangeException(nameof(symbolState));
            }
        }
        
        /// <summary>
        /// The null-conditional operator makes a null status return null, while the SymbolState
        /// overload throws for any value it does not list.
        /// </summary>
        public static string ToToolTip(this ISymbolStatus symbolStatus) =>
            symbolStatus?.SymbolState.ToToolTip();

        /// <summary>
        /// Tooltips are grouped differently from icons: CloseOnlyAndMarketClose shows the
        /// MarketBreak icon but the disabled-trading text, and NotApplicable shows the Unknown icon
        /// with the same disabled-trading text.
        /// </summary>
        public static string ToToolTip(this SymbolState symbolState)
        {
            switch (symbolState)
            {
                case SymbolState.Unknown:
                    return MobileStrings.Unknown;

                case SymbolState.Absent:
                    return MobileStrings.Trading_TheSymbolsAbsentOrLoadingNow;

                case SymbolState.NotApplicable:
                case SymbolState.FullyDisabled:
                case SymbolState.TradingDisabledWithPendingsExecution:
                case SymbolState.CloseOnlyAndMarketOpen:
                case SymbolState.CloseOnlyAndMarketClose:
                case SymbolState.CloseOnlyForAccountAndDisabledWithPendingsExecution:
                    return MobileStrings.Trading_TradingForThisSymbolIsDisabled;

                case SymbolState.TradingEnabledAndMarketOpen:
                    return MobileStrings.Trading_TheSymbolIsOpenForTrading;

                case SymbolState.CloseOnlyForAccountAndMarketClose:
                case SymbolState.ShortTradingDisabledAndMarketClose:
                case SymbolState.TradingEnabledAndMarketClose:
                    return MobileStrings.Trading_TheMarketForThisSymbolIsClosed;
                
                case SymbolState.ShortTradingDisabledAndMarketOpen:
                    return MobileStrings.Trading_ShortTradingForThisSymbolIsDisabled;
                
                case SymbolState.DisabledForLr:
                    return MobileStrings.Trading_LrAccountsAreNotSupportedForThisMarket;
                
                case SymbolState.FullyDisabledForAccount:
                    return MobileStrings.Trading_TradingForThisAccountIsDisabled;
                
                case SymbolState.CloseOnlyForAccountAndMarketOpen:
                    return MobileStrings.Trading_CloseOnlyForAccount;
                
                default:
                    throw new ArgumentOutOfRangeException(nameof(symbolState));
            }
        }
        
        /// <summary>
        /// True for the six states IsSymbolDisabled lists and the four closed-market states. False
        /// for the others, so TradingDisabledWithPendingsExecution and the close-only states with
        /// an open market count as neither.
        /// </summary>
        public static bool IsSymbolDisabledOrMarketBreak(this SymbolState symbolState) => symbolState.IsSymbolDisabled() || symbolState.IsMarketBreak();

        /// <summary>
        /// Unknown and Absent count as disabled, so a symbol whose state is not known is treated as
        /// not tradable.
        /// </summary>
        public static bool IsSymbolDisabled(this SymbolState symbolState)
        {
            switch (symbolState)
            {
                case SymbolState.Unknown:
                case SymbolState.Absent:
                case SymbolState.NotApplicable:
                case SymbolState.FullyDisabled:
                case SymbolState.DisabledForLr:
                case SymbolState.FullyDisabledForAccount:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Matches exactly the states that ToSymbolStatusIcon maps to MarketBreak; the two lists
        /// have to be kept in step.
        /// </summary>
        private static bool IsMarketBreak(this SymbolState symbolState)
        {
            switch (symbolState)
            {
                case SymbolState.CloseOnlyForAccountAndMarketClose:
                case SymbolState.ShortTradingDisabledAndMarketClose:
                case SymbolState.TradingEnabledAndMarketClose:
                case SymbolState.CloseOnlyAndMarketClose:
                    return true;

                default:
                    return false;
            }
        }
    }
}
