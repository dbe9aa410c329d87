using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>The bid/ask switch of a new price alert: its right item is Ask (two-way).</summary>
    public sealed class SpotPriceTypeToIsSwitchRightItemSelectedConverter : ValueConverter<SpotPriceType, bool>
    {
        public static readonly SpotPriceTypeToIsSwitchRightItemSelectedConverter Instance = new SpotPriceTypeToIsSwitchRightItemSelectedConverter();

        protected override bool TypedConvert(SpotPriceType value, object parameter) => value == SpotPriceType.Ask;

        protected override SpotPriceType TypedConvertBack(bool value, object parameter) => value ? SpotPriceType.Ask : SpotPriceType.Bid;
    }

    /// <summary>The higher/lower switch of a new price alert: its right item is "lower" (two-way).</summary>
    public sealed class ConditionTypeToIsSwitchRightItemSelectedConverter : ValueConverter<ConditionType, bool>
    {
        public static readonly ConditionTypeToIsSwitchRightItemSelectedConverter Instance = new ConditionTypeToIsSwitchRightItemSelectedConverter();

        protected override bool TypedConvert(ConditionType value, object parameter) => value == ConditionType.LessOrEqual;

        protected override ConditionType TypedConvertBack(bool value, object parameter) => value ? ConditionType.LessOrEqual : ConditionType.GreaterOrEqual;
    }
}
