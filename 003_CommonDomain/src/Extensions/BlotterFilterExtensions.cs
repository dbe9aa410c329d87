/*
 * Renders a blotter filter as one log line listing the trader logins of its enabled and disabled
 * account groups, CID and otherwise, plus the excluded types and both alias lists, each joined
 * with commas.
 */
using Common.Domain.Blotter.Filter;
using Core.Framework.Extension.Extensions;
using System.Linq;

namespace Common.Domain.Extensions
{
    public static class BlotterFilterExtensions
    {
        public static string FormatForLogs(this IBlotterFilter filter)
        {
            // The trading-central aliases, unlike every other list, are printed without
            // surrounding brackets.
            return $"enabled CID trader logins: [{filter.EnabledCIdTraderAccounts.Select(a => a.TraderLogin).JoinToString(", ")}], "
                 + $"disabled CID trader logins: [{filter.DisabledCIdTraderAccounts.Select(a => a.TraderLogin).JoinToString(", ")}], "
                 + $"enabled logins: [{filter.EnabledAccounts.Select(a => a.TraderLogin).JoinToString(", ")}], "
                 + $"disabled logins: [{filter.DisabledAccounts.Select(a => a.TraderLogin).JoinToString(", ")}], "
                 + $"excluded types: [{filter.ExcludedTypes.JoinToString(", ")}], "
                 + $"autochartistAliases: [{filter.AutochartistAliases.JoinToString(", ")}], "
                 + $"tradingCentralAliases: {filter.TradingCentralAliases.JoinToString(", ")}";
        }
    }
}
