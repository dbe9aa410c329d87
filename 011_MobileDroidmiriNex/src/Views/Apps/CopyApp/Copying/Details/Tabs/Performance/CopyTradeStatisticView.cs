/*
 * Shows trading statistics on Android by inflating a fixed layout, putting localized captions into
 * its label text views and binding its value text views to an ICopyTradeStatisticViewModel.
 * CreateBindings and Localize are overrides that the base BindableConstraintView decides when to
 * run. Four money rows (net profit, largest winning trade, largest losing trade, average trade)
 * share one pattern: a formatted value with the deposit currency beside it. In those rows, colour
 * and currency visibility come from the raw number, not the formatted text. Every child view is
 * looked up by id each time it is read, so nothing is cached between bindings and localization.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.Details.Tabs.Performance
{
    /// <summary>
    /// Registers the Java-side class name for this managed type, which is the name a layout XML
    /// must use to place this view.
    /// </summary>
    [global::Android.Runtime.Register("ctrader.CopyTradeStatisticView")]
    public class CopyTradeStatisticView : BindableConstraintView<CopyTradeStatisticView, ICopyTradeStatisticViewModel>
    {
        /// <summary>
        /// Layout the base class inflates; every Resource.Id read by the view properties below must
        /// exist in it, or FindViewById returns null and the bindings or Localize fail on that
        /// view.
        /// </summary>
        protected override int LayoutId { get; } = Resource.Layout.CopyTradeStatisticView;
        /// <summary>
        /// Used when the view is created from code; only forwards to the base.
        /// </summary>
        public CopyTradeStatisticView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Used by the layout inflater when the view is declared in XML, passing the XML attributes
        /// on to the base.
        /// </summary>
        public CopyTradeStatisticView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// The percent sign is literal and nothing scales the value, so it must already be in
        /// percent: 12.345 shows as "12.35%" in an English culture, while 0.12 shows as "0.12%".
        /// </summary>
        const string MaxDrawdownTemplate = "{0:n2}%";

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<CopyTradeStatisticView, ICopyTradeStatisticViewModel> bindingSet)
        {
            // Runs the base bindings first so that this override only adds to them.
            base.CreateBindings(bindingSet);

            // Net profit row: the value text is the view model's preformatted string, but both
            // text colours read the raw NetProfit through separate EquityToColorConverter
            // instances. The currency view's visibility also reads the raw NetProfit, not
            // DepositCurrency, so the currency tag follows the number while its text stays the
            // currency code.
            bindingSet.BindText(NetProfitCurrency, x => x.DepositCurrency).BindText(NetProfit, x => x.NetProfitFormatted).BindTextColor(NetProfit, x => x.NetProfit, new EquityToColorConverter(this)).BindTextColor(NetProfitCurrency, x => x.NetProfit, new EquityToColorConverter(this)).BindVisibility<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object, TextView>(NetProfitCurrency, x => x.NetProfit, NullOrZeroToGoneNotNullToVisibleConverter.Instance);
            // Same five-binding pattern as the net profit row, keyed on LargestWinningTrade; a new
            // row of this kind needs all five bindings to keep colour and currency in step.
            bindingSet.BindText(LargestWinningTradeCurrency, x => x.DepositCurrency).BindText(LargestWinningTrade, x => x.LargestWinningTradeFormatted).BindTextColor(LargestWinningTrade, x => x.LargestWinningTrade, new EquityToColorConverter(this)).BindTextColor(LargestWinningTradeCurrency, x => x.LargestWinningTrade, new EquityToColorConverter(this)).BindVisibility<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object, TextView>(LargestWinningTradeCurrency, x => x.LargestWinningTrade, NullOrZeroToGoneNotNullToVisibleConverter.Instance);
            // Same pattern again for LargestLosingTrade, so its colour comes from that value
            // itself and not from a fixed losing colour.
            bindingSet.BindText(LargestLosingTradeCurrency, x => x.DepositCurrency).BindText(LargestLosingTrade, x => x.LargestLosingTradeFormatted).BindTextColor(LargestLosingTrade, x => x.LargestLosingTrade, new EquityToColorConverter(this)).BindTextColor(LargestLosingTradeCurrency, x => x.LargestLosingTrade, new EquityToColorConverter(this)).BindVisibility<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object, TextView>(LargestLosingTradeCurrency, x => x.LargestLosingTrade, NullOrZeroToGoneNotNullToVisibleConverter.Instance);
            // Average trade row, built the same way from AverageTrade.
            bindingSet.BindText(AverageTradeCurrency, x => x.DepositCurrency).BindText(AverageTrade, x => x.AverageTradeFormatted).BindTextColor(AverageTrade, x => x.AverageTrade, new EquityToColorConverter(this)).BindTextColor(AverageTradeCurrency, x => x.AverageTrade, new EquityToColorConverter(this)).BindVisibility<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object, TextView>(AverageTradeCurrency, x => x.AverageTrade, NullOrZeroToGoneNotNullToVisibleConverter.Instance);
           
            // The drawdown number is formatted here with MaxDrawdownTemplate. The value and its
            // caption take their visibility from two separate view-model flags, so either can be
            // hidden without the other.
            bindingSet.BindText<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object>(MaxDrawdown, x => x.MaxBalanceDrawdown, StringFormatConverter.Instance, MaxDrawdownTemplate).BindVisibility(MaxDrawdown, x => x.IsMaxBalanceDrawdownValueVisible, TrueToVisibleFalseToGoneConverter.Instance).BindVisibility(MaxDrawdownLabel, x => x.IsMaxBalanceDrawdownLabelVisible, TrueToVisibleFalseToGoneConverter.Instance);
            // Profit factor and commission arrive as ready-made strings, so they need no converter
            // and no currency view.
            bindingSet.BindText(ProfitFactor, x => x.ProfitFactorFormatted);
            bindingSet.BindText(Commission, x => x.CommissionFormatted);
            // Trade counts pass through StringFormatWithZeroToDashConverter with "{0:n0}", which
            // rounds to a whole number with group separators: 1234 gives "1,234" in an English
            // culture.
            bindingSet.BindText<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object>(TotalTrades, x => x.TotalTrades, StringFormatWithZeroToDashConverter.Instance, "{0:n0}");
            bindingSet.BindText<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object>(WinningTrades, x => x.WinningTrades, StringFormatWithZeroToDashConverter.Instance, "{0:n0}");
            bindingSet.BindText<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object>(LosingTrades, x => x.LosingTrades, StringFormatWithZeroToDashConverter.Instance, "{0:n0}");
            // Ratios and pip figures use "{0:n2}", two decimals, so 1.234 shows as "1.23".
            bindingSet.BindText<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object>(SharpeRatio, x => x.SharpeRatio, StringFormatWithZeroToDashConverter.Instance, "{0:n2}");
            bindingSet.BindText<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object>(SortinoRatio, x => x.SortinoRatio, StringFormatWithZeroToDashConverter.Instance, "{0:n2}");
            bindingSet.BindText<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object>(TotalPipsWon, x => x.TotalPipsWon, StringFormatWithZeroToDashConverter.Instance, "{0:n2}");
            bindingSet.BindText<CopyTradeStatisticView, ICopyTradeStatisticViewModel, object>(AverageWonPerTrade, x => x.AveragePipsWonPerTrade, StringFormatWithZeroToDashConverter.Instance, "{0:n2}");
            // Duration and USD volume are bound as the strings the view model supplies, with no
            // formatting here.
            bindingSet.BindText(AverageTradeDuration, x => x.AverageTradeDuration);
            bindingSet.BindText(UsdVolumeTraded, x => x.UsdVolumeTraded);
        }

        /// <summary>
        /// Sets only the captions; every value view gets its text from the bindings in
        /// CreateBindings.
        /// </summary>
        protected override void Localize()
        {
            // Base localization runs before the captions below are set.
            base.Localize();

            // Several captions reuse backtesting strings, so changing those resources also changes
            // the backtesting screen.
            NetProfitLabel.Text = MobileStrings.BacktestingView_NetProfit;
            ProfitFactorLabel.Text = MobileStrings.BacktestingView_ProfitFactor;
            CommissionLabel.Text = MobileStrings.Commission;
            MaxDrawdownLabel.Text = MobileStrings.BacktestingView_MaxBalanceDrawdown;
            TotalTradesLabel.Text = MobileStrings.BacktestingView_TotalTrades;
            WinningTradesLabel.Text = MobileStrings.WinningTrades;
            LargestWinningTradeLabel.Text = MobileStrings.BacktestingView_LargestWinningTrade;
            LosingTradesLabel.Text = MobileStrings.LosingTrades;
            LargestLosingTradeLabel.Text = MobileStrings.BacktestingView_LargestLoosingTrade;
            AverageTradeLabel.Text = MobileStrings.BacktestingView_AverageTrade;
            SharpeRatioLabel.Text = MobileStrings.BacktestingView_SharpeRatio;
            SortinoRatioLabel.Text = MobileStrings.BacktestingView_SortinoRatio;
            TotalPipsWonLabel.Text = MobileStrings.TotalPipsWon;
            AverageWonPerTradeLabel.Text = MobileStrings.AveragePipsWonPerTrade;
            AverageTradeDurationLabel.Text = MobileStrings.TradeStatistic_AverageTradeDuration;
            UsdVolumeTradedLabel.Text = MobileStrings.USDVolumeTraded;
        }

        /// <summary>
        /// Each property below calls FindViewById on every read instead of holding a reference.
        /// Every read is a fresh search of the view tree, and it returns null if the id is missing
        /// from LayoutId.
        /// </summary>
        TextView NetProfitLabel => FindViewById<TextView>(Resource.Id.NetProfitLabel);
        TextView NetProfit => FindViewById<TextView>(Resource.Id.NetProfit);
        /// <summary>
        /// Currency views exist only for the four money rows bound with DepositCurrency.
        /// </summary>
        TextView NetProfitCurrency => FindViewById<TextView>(Resource.Id.NetProfitCurrency);
        TextView ProfitFactorLabel => FindViewById<TextView>(Resource.Id.ProfitFactorLabel);
        TextView ProfitFactor => FindViewById<TextView>(Resource.Id.ProfitFactor);
        TextView CommissionLabel => FindViewById<TextView>(Resource.Id.CommissionLabel);
        TextView Commission => FindViewById<TextView>(Resource.Id.Commission);
        /// <summary>
        /// This caption is both localized and hidden or shown through
        /// IsMaxBalanceDrawdownLabelVisible.
        /// </summary>
        TextView MaxDrawdownLabel => FindViewById<TextView>(Resource.Id.MaxDrawdownLabel);
        TextView MaxDrawdown => FindViewById<TextView>(Resource.Id.MaxDrawdown);
        TextView TotalTradesLabel => FindViewById<TextView>(Resource.Id.TotalTradesLabel);
        TextView TotalTrades => FindViewById<TextView>(Resource.Id.TotalTrades);
        TextView WinningTradesLabel => FindViewById<TextView>(Resource.Id.WinningTradesLabel);
        TextView WinningTrades => FindViewById<TextView>(Resource.Id.WinningTrades);
        TextView LargestWinningTradeLabel => FindViewById<TextView>(Resource.Id.LargestWinningTradeLabel);
        TextView LargestWinningTrade => FindViewById<TextView>(Resource.Id.LargestWinningTrade);
        TextView LargestWinningTradeCurrency => FindViewById<TextView>(Resource.Id.LargestWinningTradeCurrency);
        TextView LosingTradesLabel => FindViewById<TextView>(Resource.Id.LosingTradesLabel);
        TextView LosingTrades => FindViewById<TextView>(Resource.Id.LosingTrades);
        TextView LargestLosingTradeLabel => FindViewById<TextView>(Resource.Id.LargestLosingTradeLabel);
        TextView LargestLosingTrade => FindViewById<TextView>(Resource.Id.LargestLosingTrade);
        TextView LargestLosingTradeCurrency => FindViewById<TextView>(Resource.Id.LargestLosingTradeCurrency);
        TextView AverageTradeLabel => FindViewById<TextView>(Resource.Id.AverageTradeLabel);
        TextView AverageTrade => FindViewById<TextView>(Resource.Id.AverageTrade);
        TextView AverageTradeCurrency => FindViewById<TextView>(Resource.Id.AverageTradeCurrency);
        TextView SharpeRatioLabel => FindViewById<TextView>(Resource.Id.SharpeRatioLabel);
        TextView SharpeRatio => FindViewById<TextView>(Resource.Id.SharpeRatio);
        TextView SortinoRatioLabel => FindViewById<TextView>(Resource.Id.SortinoRatioLabel);
        TextView SortinoRatio => FindViewById<TextView>(Resource.Id.SortinoRatio);
        TextView TotalPipsWonLabel => FindViewById<TextView>(Resource.Id.TotalPipsWonLabel);
        TextView TotalPipsWon => FindViewById<TextView>(Resource.Id.TotalPipsWon);
        TextView AverageWonPerTradeLabel => FindViewById<TextView>(Resource.Id.AverageWonPerTradeLabel);
        TextView AverageWonPerTrade => FindViewById<TextView>(Resource.Id.AverageWonPerTrade);
        TextView AverageTradeDurationLabel => FindViewById<TextView>(Resource.Id.AverageTradeDurationLabel);
        /// <summary>
        /// Receives a preformatted string, unlike the numeric rows above it.
        /// </summary>
        TextView AverageTradeDuration => FindViewById<TextView>(Resource.Id.AverageTradeDuration);
        TextView UsdVolumeTradedLabel => FindViewById<TextView>(Resource.Id.UsdVolumeTradedLabel);
        TextView UsdVolumeTraded => FindViewById<TextView>(Resource.Id.UsdVolumeTraded);
    }
}
