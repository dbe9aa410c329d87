using System;

namespace Full.Localized.Strings.Assets
{
    /// <summary>Ties an enum member to the id of its string in the shared string assets (<see cref="Constants"/>).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RelatedStringIdAttribute : Attribute
    {
        public RelatedStringIdAttribute(string stringId)
        {
            StringId = stringId;
        }

        public string StringId { get; }
    }

    /// <summary>The ids of the shared string assets, grouped by subject.</summary>
    public static class Constants
    {
        public static class TradeSide
        {
            public const string Buy = "TradeSide_Buy";
            public const string Sell = "TradeSide_Sell";
        }

        public static class PendingOrderTypes
        {
            public const string Limit = "PendingOrderTypes_Limit";
            public const string Stop = "PendingOrderTypes_Stop";
            public const string StopLimit = "PendingOrderTypes_StopLimit";
            public const string MarketOnOpen = "PendingOrderTypes_MarketOnOpen";
        }
    }
}
