/*
 * Labels for the trade app's history filter, transactions, bonus balance changes and the realized
 * P/L footer. Every converter maps an enum to a localized string, and each switch or conditional
 * ends in a default, so every value gets a label.
 */
using Common.Domain.Trade;
using Common.Domain.Trade.History;
using Core.Binding.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Converters
{
    /// <summary>The history filter's "sort by" choices as the drop-down shows them.</summary>
    public sealed class HistoryFilterSortByOptionsToStringConverter : ValueConverter<HistoryFilterSortByOptions, string>
    {
        public static readonly HistoryFilterSortByOptionsToStringConverter Instance = new HistoryFilterSortByOptionsToStringConverter();

        /// <summary>
        /// ClosingTime is the default arm, so it labels both itself and any value not listed above.
        /// </summary>
        protected override string TypedConvert(HistoryFilterSortByOptions value, object parameter) => value switch
        {
            HistoryFilterSortByOptions.OpeningTime => MobileStrings.OpeningTime,
            HistoryFilterSortByOptions.Symbol => MobileStrings.Symbol,
            HistoryFilterSortByOptions.Direction => MobileStrings.Direction,
            HistoryFilterSortByOptions.Size => MobileStrings.Size,
            HistoryFilterSortByOptions.NetPL => MobileStrings.NetPL,
            _ => MobileStrings.ClosingTime,
        };
    }

    public sealed class HistoryFilterSortTypeToStringConverter : ValueConverter<HistoryFilterSortingType, string>
    {
        public static readonly HistoryFilterSortTypeToStringConverter Instance = new HistoryFilterSortTypeToStringConverter();

        /// <summary>
        /// Anything other than Ascending shows as Descending.
        /// </summary>
        protected override string TypedConvert(HistoryFilterSortingType value, object parameter)
            => value == HistoryFilterSortingType.Ascending ? MobileStrings.Ascending : MobileStrings.Descending;
    }

    public sealed class HistoryFilterPeriodToStringConverter : ValueConverter<HistoryFilterPeriod, string>
    {
        public static readonly HistoryFilterPeriodToStringConverter Instance = new HistoryFilterPeriodToStringConverter();

        /// <summary>
        /// CustomRange is the default arm and labels every period not listed.
        /// </summary>
        protected override string TypedConvert(HistoryFilterPeriod value, object parameter) => value switch
        {
            HistoryFilterPeriod.Today => MobileStrings.Today,
            HistoryFilterPeriod.Yesterday => MobileStrings.Yesterday,
            HistoryFilterPeriod.CurrentWeek => MobileStrings.CurrentWeek,
            HistoryFilterPeriod.CurrentMonth => MobileStrings.CurrentMonth,
            HistoryFilterPeriod.PreviousMonth => MobileStrings.PreviousMonth,
            HistoryFilterPeriod.Last3Months => MobileStrings.Last3Months,
            HistoryFilterPeriod.Last6Months => MobileStrings.Last6Months,
            HistoryFilterPeriod.LastYear => MobileStrings.LastYear,
            HistoryFilterPeriod.AllHistory => MobileStrings.AllHistory,
            _ => MobileStrings.CustomRange,
        };
    }

    public sealed class TransactionTypeToStringConverter : ValueConverter<TransactionType, string>
    {
        public static readonly TransactionTypeToStringConverter Instance = new TransactionTypeToStringConverter();

        /// <summary>
        /// Anything other than Withdraw shows as a deposit.
        /// </summary>
        protected override string TypedConvert(TransactionType value, object parameter)
            => value == TransactionType.Withdraw ? MobileStrings.Withdrawal : MobileStrings.Deposit;
    }

    /// <summary>A bonus balance change's kind.</summary>
    public sealed class BonusTypeToStringConverter : ValueConverter<ChangeBalanceType, string>
    {
        public static readonly BonusTypeToStringConverter Instance = new BonusTypeToStringConverter();

        /// <summary>
        /// The three listed change types get their own labels; every other change type shows as a
        /// bonus deposit.
        /// </summary>
        protected override string TypedConvert(ChangeBalanceType value, object parameter) => value switch
        {
            ChangeBalanceType.BalanceWithdrawNonWithdrawableBonus => MobileStrings.BonusWithdrawal,
            ChangeBalanceType.BalanceWithdrawBonusCompensation => MobileStrings.BonusCompensation,
            ChangeBalanceType.BalanceDepositConvertedBonus => MobileStrings.BonusConverted,
            _ => MobileStrings.BonusDeposit,
        };
    }

    /// <summary>The history footer's caption: the trade app's history sums all symbols, a symbol's history that symbol.</summary>
    public sealed class ScreenTypeToRealizedTotalPLCaptionTextConverter : ValueConverter<TabsViewType, string>
    {
        public static readonly ScreenTypeToRealizedTotalPLCaptionTextConverter Instance = new ScreenTypeToRealizedTotalPLCaptionTextConverter();

        /// <summary>
        /// The Symbol view gets the per-symbol caption; every other view type gets the general
        /// realized P/L caption.
        /// </summary>
        protected override string TypedConvert(TabsViewType value, object parameter)
            => value == TabsViewType.Symbol ? MobileStrings.SymbolRealizedPL : MobileStrings.RealizedPL;
    }
}
