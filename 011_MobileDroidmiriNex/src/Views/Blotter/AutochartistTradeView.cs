/*
 * Shows a size control and buy/sell trade buttons, and binds them to a blotter trade view model.
 * The size control takes the model's SizeViewModel as its data context. Each button binds its
 * single tap, double tap, tap trade mode and quote: the bid goes to the sell button and the ask to
 * the buy button. Visibility binds to the model's TradeSide, so at most one of the two buttons is
 * shown. ApplyStyles fixes each button's own side.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Application;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Services;
using Google.Android.Material.Button;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// Register sets the Java-side name of this class's Android callable wrapper.
    /// </summary>
    [Register("ctrader.AutochartistTradeView")]
    public class AutochartistTradeView : BindableConstraintView<AutochartistTradeView, IBlotterTradeViewModel>
    {
        /// <summary>
        /// Passes a null attribute set to the base, for views created in code rather than inflated
        /// from XML.
        /// </summary>
        public AutochartistTradeView(Context context) : base(context, null)
        {
        }

        public AutochartistTradeView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        protected override int LayoutId => Resource.Layout.AutochartistTrade;

        protected override void CreateBindings(BindingDescriptionSet<AutochartistTradeView, IBlotterTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModel);

            // The sell button is visible only when TradeSide equals Sell; any other value gives
            // Gone, so it takes no layout space.
            bindingSet.BindSingleClickAndEnability(SellButton, vm => vm.SellSingleTapCommand)
                .BindDoubleClick(SellButton, vm => vm.SellDoubleTapCommand)
                .BindProperty(SellButton, v => v.TapTradeMode, vm => vm.TapTradeMode, BindingMode.Default)
                .BindProperty(SellButton, btn => btn.Quote, vm => vm.QuotesViewModel.Bid, BindingMode.Default)
                .BindVisibility(SellButton, vm => vm.TradeSide, EqualToVisibleNotEqualToGoneConverter.Instance, TradeSide.Sell);

            // This mirrors the sell bindings but uses the Ask quote and the Buy side. With
            // TradeSide = Buy, the buy button is visible and the sell button is gone.
            bindingSet.BindSingleClickAndEnability(BuyButton, vm => vm.BuySingleTapCommand)
                .BindDoubleClick(BuyButton, vm => vm.BuyDoubleTapCommand)
                .BindProperty(BuyButton, v => v.TapTradeMode, vm => vm.TapTradeMode, BindingMode.Default)
                .BindProperty(BuyButton, btn => btn.Quote, vm => vm.QuotesViewModel.Ask, BindingMode.Default)
                .BindVisibility(BuyButton, vm => vm.TradeSide, EqualToVisibleNotEqualToGoneConverter.Instance, TradeSide.Buy);
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            // The sides are set here and not bound, because each button always trades a fixed
            // direction.
            BuyButton.TradeSide = TradeSide.Buy;
            SellButton.TradeSide = TradeSide.Sell;
        }

        /// <summary>
        /// The view is looked up by id on every access and is not cached, so it is null until the
        /// layout with this id is inflated.
        /// </summary>
        private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.sizeControlWithHeader);

        private TradeButtonWithoutTrendDirection BuyButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.buyButton);

        private TradeButtonWithoutTrendDirection SellButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.sellButton);
    }
}
