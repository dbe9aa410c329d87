/*
 * Shows a trade panel bound to an ITargetTradeViewModel, built from the layout that LayoutId
 * names. CreateBindings ties the size control, the stop loss, take profit and guaranteed stop loss
 * switches, their titles, subtitles and warning icons, and the buy and sell buttons to view model
 * values and commands. The child views are found by resource id each time they are read, so they
 * only resolve after that layout is present. ApplyStyles fixes each trade button's side, and
 * Localize sets the one title text that has no binding.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.SwitchMaterial;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet
{
    /// <summary>
    /// The Register attribute gives this class the Java name ctrader.TargetTradeView, so layout XML
    /// can refer to it by that name.
    /// </summary>
    [Register("ctrader.TargetTradeView")]
    public class TargetTradeView : BindableConstraintView<TargetTradeView, ITargetTradeViewModel>
    {
        public TargetTradeView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Android calls this constructor when the view is inflated from XML, passing the
        /// attributes declared there.
        /// </summary>
        public TargetTradeView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        #region Properties

        /// <summary>
        /// Each of these properties calls FindViewById on every read and keeps no result, so every
        /// use in CreateBindings does a fresh lookup by id.
        /// </summary>
        private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.SizeControlWithHeader);
        private TradeButtonWithoutTrendDirection BuyButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.buyButton);
        private TradeButtonWithoutTrendDirection SellButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.sellButton);

        private SwitchMaterial TakeProfitSwitch => FindViewById<SwitchMaterial>(Resource.Id.takeProfitSwitch);
        private SwitchMaterial GuaranteedStopLossSwitch => FindViewById<SwitchMaterial>(Resource.Id.guaranteedStopLossSwitch);
        private SwitchMaterial StopLossSwitch => FindViewById<SwitchMaterial>(Resource.Id.stopLossSwitch);

        private TextView TakeProfitTitleTextView => FindViewById<TextView>(Resource.Id.takeProfitTitleTextView);
        private TextView GuaranteedStopLossTitleTextView => FindViewById<TextView>(Resource.Id.guaranteedStopLossTitleTextView);
        private TextView StopLossTitleTextView => FindViewById<TextView>(Resource.Id.stopLossTitleTextView);

        private TextView TakeProfitSubtitleTextView => FindViewById<TextView>(Resource.Id.takeProfitSubtitleTextView);
        private TextView GuaranteedStopLossSubtitleTextView => FindViewById<TextView>(Resource.Id.guaranteedStopLossSubtitleTextView);
        private TextView StopLossSubtitleTextView => FindViewById<TextView>(Resource.Id.stopLossSubtitleTextView);
        private ImageView StopLossWarningTriangleImageView => FindViewById<ImageView>(Resource.Id.stopLossWarningTriangleImageView);
        private ImageView TakeProfitWarningTriangleImageView => FindViewById<ImageView>(Resource.Id.takeProfitWarningTriangleImageView);

        private Group GuaranteedStopLossGroup => FindViewById<Group>(Resource.Id.guaranteedStopLossGroup);

        #endregion

        /// <summary>
        /// Returning true turns on the base class's hide-keyboard-on-touch behavior for this view.
        /// </summary>
        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        protected override int LayoutId => Resource.Layout.TargetTradeView;

        protected override void CreateBindings(BindingDescriptionSet<TargetTradeView, ITargetTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The size control gets SizeViewModel as its own data context, and each protection
            // switch's checked state follows its matching IsXChecked flag on ProtectionsViewModel.
            bindingSet.BindDataContext(SizeControlWithHeader, model => model.SizeViewModel)
                .BindChecked(StopLossSwitch, model => model.ProtectionsViewModel.IsStopLossChecked)
                .BindChecked(TakeProfitSwitch, model => model.ProtectionsViewModel.IsTakeProfitChecked).BindChecked(GuaranteedStopLossSwitch,
                    model => model.ProtectionsViewModel.IsGuaranteedStopLossChecked)
                .BindOneWay(StopLossSwitch, (view, value) => view.Enabled = value, model => model.ProtectionsViewModel.IsStopLossSwitchEnabled)
                .BindOneWay(TakeProfitSwitch, (view, value) => view.Enabled = value, model => model.ProtectionsViewModel.IsTakeProfitSwitchEnabled)
                .BindProperty(GuaranteedStopLossSwitch, v => v.Enabled,
                    model => model.ProtectionsViewModel.GuaranteedStopLossStateViewModel.Value,
                    EqualsToBooleanConverter.Instance, GuaranteedStopLossState.OnBySymbol);
            // Titles and subtitles are bound here. The guaranteed stop loss title is the
            // exception, and Localize sets it instead.
            bindingSet.BindText(StopLossTitleTextView, model => model.ProtectionsViewModel.StopLossTitle).BindText(TakeProfitTitleTextView,
                model => model.ProtectionsViewModel.TakeProfitTitle).BindText(StopLossSubtitleTextView,
                model => model.ProtectionsViewModel.StopLossSubtitle).BindText(TakeProfitSubtitleTextView,
                model => model.ProtectionsViewModel.TakeProfitSubtitle).BindText(GuaranteedStopLossSubtitleTextView,
                model => model.ProtectionsViewModel.GuaranteedStopLossSubtitle);
            // Sell shows the bid quote and Buy shows the ask. Each button has separate single-tap
            // and double-tap commands, and both receive the same TapTradeMode.
            bindingSet.BindOneWay(SellButton, (v, value) => v.Quote = value, model => model.QuotesViewModel.Bid);
            bindingSet.BindSingleClickAndEnability(SellButton, model => model.SellSingleTapCommand);
            bindingSet.BindDoubleClick(SellButton, model => model.SellDoubleTapCommand);
            // Both buttons bind visibility to the same IsRising value through different
            // converters, so which button shows depends on that one flag.
            bindingSet.BindVisibility(SellButton, model => model.IsRising, TrueOrNullToInVisibleFalseToVisibleConverter.Instance);

            bindingSet.BindOneWay(SellButton, (v, value) => v.TapTradeMode = value, model => model.TapTradeMode);

            bindingSet.BindOneWay(BuyButton, (v, value) => v.Quote = value, model => model.QuotesViewModel.Ask);
            bindingSet.BindSingleClickAndEnability(BuyButton, model => model.BuySingleTapCommand);
            bindingSet.BindDoubleClick(BuyButton, model => model.BuyDoubleTapCommand);
            bindingSet.BindVisibility(BuyButton, model => model.IsRising, TrueToVisibleFalseOrNullToInVisibleConverter.Instance);
            bindingSet.BindOneWay(BuyButton, (v, value) => v.TapTradeMode = value, model => model.TapTradeMode);
            // Each warning triangle shows when its IsCorrected flag is set. Clicking it runs its
            // warning command, and its enabled state is tied to that command.
            bindingSet.BindClickAndEnability(StopLossWarningTriangleImageView, model => model.ProtectionsViewModel.StopLossWarningCommand).BindVisibility(
                StopLossWarningTriangleImageView, model => model.ProtectionsViewModel.IsCorrectedStopLoss);
            bindingSet.BindClickAndEnability(TakeProfitWarningTriangleImageView, model => model.ProtectionsViewModel.TakeProfitWarningCommand).BindVisibility(
                TakeProfitWarningTriangleImageView, model => model.ProtectionsViewModel.IsCorrectedTakeProfit);

            // A ConstraintLayout Group applies its visibility to every view it references, so this
            // one binding controls the whole guaranteed stop loss row. The state value is passed
            // with Unavailable as the parameter to EqualToGoneConverter.
            bindingSet.BindVisibility(GuaranteedStopLossGroup, model => model.ProtectionsViewModel.GuaranteedStopLossStateViewModel.Value,
                EqualToGoneConverter.Instance, GuaranteedStopLossState.Unavailable);
            // The subtitle also has its own visibility flag, separate from the group's state-based
            // binding.
            bindingSet.BindVisibility(GuaranteedStopLossSubtitleTextView, model => model.ProtectionsViewModel.IsGuaranteedStopLossSubtitleVisible);
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            // The trade sides are assigned once here and not bound, because each button always
            // stands for one fixed side.
            BuyButton.TradeSide = TradeSide.Buy;
            SellButton.TradeSide = TradeSide.Sell;
        }

        protected override void Localize()
        {
            base.Localize();

            // The guaranteed stop loss title is set once from MobileStrings, because no binding
            // supplies it.
            GuaranteedStopLossTitleTextView.Text = MobileStrings.GuaranteedStopLoss;
        }
    }
}
