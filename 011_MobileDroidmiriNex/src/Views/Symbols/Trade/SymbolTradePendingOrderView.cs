/*
 * Drives an Android trading panel for placing a pending order on one symbol. It shows the symbol
 * name, daily change, bid and ask, and low, spread and high. It also offers sell and buy
 * selection, a size control and a place-order button. Prebind puts placeholder text in place and
 * hands the size control its view model before any binding exists; CreateBindings then ties every
 * label, colour, enabled state and click to the header and pending-order parts of the view model.
 * Localize sets fixed label and button text, and OnLayoutReady switches off the size control's
 * error display.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Google.Android.Material.Button;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Symbols.Trade;
using Common.Domain.Localization;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Core.Binding.BindingContext;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade;

[Register("ctrader.SymbolTradePendingOrderView")]
public class SymbolTradePendingOrderView : BindableConstraintView<SymbolTradePendingOrderView, ISymbolTradeWithInfoViewModel>
{
    /// <summary>
    /// Passed as the converter parameter for the low, spread and high labels, with the bound value
    /// placed at {0}; the non-breaking space keeps the prefix and value together when the line
    /// wraps.
    /// </summary>
    private static readonly string _highFormat = "H:\u00A0{0}";
    private static readonly string _lowFormat = "L:\u00A0{0}";
    private static readonly string _spreadFormat = "S:\u00A0{0}";
    /// <summary>
    /// Every property here calls FindViewById on each access instead of caching, so each use
    /// searches the inflated layout again; some ids are raw integers and others come from
    /// Resource.Id.
    /// </summary>
    private TextView SymbolNameTextView => FindViewById<TextView>(2131233913);
    private TextView PriceDeviationInPipsTextView => FindViewById<TextView>(2131233909);
    private TextView PriceDeviationInPercentageTextView => FindViewById<TextView>(2131233908);
    private TextView BidTextLabelView => FindViewById<TextView>(Resource.Id.PendingOrderBidTextLabel);
    private TextView BidValueTextView => FindViewById<TextView>(Resource.Id.PendingOrderBidValue);
    private TextView AskLabelTextView => FindViewById<TextView>(Resource.Id.PendingOrderAskTextLabel);
    private TextView AskValueTextView => FindViewById<TextView>(Resource.Id.PendingOrderAskValue);
    private MaterialButton SellButton => FindViewById<MaterialButton>(Resource.Id.PendingOrderSellButton);
    private SizeControl SizeControl => FindViewById<SizeControl>(Resource.Id.PendingOrderSizeControl);
    private MaterialButton BuyButton => FindViewById<MaterialButton>(Resource.Id.PendingOrderBuyButton);
    private TextView LowTextView => FindViewById<TextView>(Resource.Id.PendingOrderLowText);
    private TextView SpreadTextView => FindViewById<TextView>(Resource.Id.PendingOrderSpreadText);
    private TextView HighTextView => FindViewById<TextView>(Resource.Id.PendingOrderHighText);
    private MaterialButton PlaceOrderButton => FindViewById<MaterialButton>(2131233907);

    /// <summary>
    /// Passes a null attribute set to the base constructor, for instances built from code rather
    /// than inflated from XML.
    /// </summary>
    [UsedImplicitly]
    public SymbolTradePendingOrderView(Context context) : base(context, null)
    {
    }

    /// <summary>
    /// Used when the view is inflated from a layout, so XML attributes reach the base class.
    /// </summary>
    public SymbolTradePendingOrderView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    /// <summary>
    /// The base class inflates this layout, so every FindViewById lookup above depends on ids that
    /// exist in it.
    /// </summary>
    protected override int LayoutId => Resource.Layout.symbol_trade_pending_order_view;

    public override BindMode Prebind(ISymbolTradeWithInfoViewModel viewModel)
    {
        base.Prebind(viewModel);

        // A dash stays visible until the bindings deliver the first values.
        SymbolNameTextView.Text = "-";
        PriceDeviationInPipsTextView.Text = "-";
        PriceDeviationInPercentageTextView.Text = "-";

        // Set here so the size control already has a model before CreateBindings adds the
        // data-context binding for the same property.
        SizeControl.DataContext = viewModel.PendingOrderViewModel.SizeViewModel;

        return BindMode.Translucent;
    }

    protected override void CreateBindings(BindingDescriptionSet<SymbolTradePendingOrderView, ISymbolTradeWithInfoViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.BindText(SymbolNameTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.Name);
        // Text and colour come from two different properties: the text uses PriceDeviationInPips
        // through the converter, while the colour uses SymbolPriceDeviationInPips. The
        // null-forgiving operator assumes that value is never null when it arrives.
        bindingSet
            .BindText(PriceDeviationInPipsTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.PriceDeviationInPips, DailyChangePipsConverter.Instance)
            .BindOneWay(PriceDeviationInPipsTextView, (v, symbolPriceDeviation) => v.ApplyDailyChangeTextColor(symbolPriceDeviation!),
                vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.SymbolPriceDeviationInPips);
        bindingSet
            .BindText(PriceDeviationInPercentageTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.PriceDeviationInPercentage, DailyChangePercentInParenthesisConverter.Instance)
            .BindOneWay(PriceDeviationInPercentageTextView, (v, symbolPriceDeviation) => v.ApplyDailyChangeTextColor(symbolPriceDeviation!),
                vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.SymbolPriceDeviationInPercentage);

        // Bid and Ask go through a converter for nullable quotes, so a missing quote still
        // produces text.
        bindingSet.BindText(BidValueTextView, vm => vm.SymbolTradeHeaderViewModel.QuotesViewModel.Bid, NullableQuoteToStringConverter.Instance);
        bindingSet.BindText(AskValueTextView, vm => vm.SymbolTradeHeaderViewModel.QuotesViewModel.Ask, NullableQuoteToStringConverter.Instance);

        bindingSet.BindText(LowTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.Low, StringFormatConverter.Instance, _lowFormat);
        bindingSet.BindText(SpreadTextView, vm => vm.SymbolTradeHeaderViewModel.QuotesViewModel.Spread, StringFormatConverter.Instance, _spreadFormat);
        bindingSet.BindText(HighTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.High, StringFormatConverter.Instance, _highFormat);

        // The name's colour follows the symbol state through a static converter call rather than a
        // text binding.
        bindingSet.BindOneWay(SymbolNameTextView, (view, value) => view.SetTextColor(SymbolStateToTextColorConverter.ConvertStatic(value, view, null)), vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.Status.SymbolState);

        // Only the sell button has its enabled state bound; the buy button stays enabled.
        bindingSet.BindOneWay(SellButton, (v, value) => v.Enabled = value, vm => vm.PendingOrderViewModel.IsSellEnabled);

        bindingSet.BindDataContext(SizeControl, vm => vm.PendingOrderViewModel.SizeViewModel);
        // The hint is rebuilt from the size label every time that label changes.
        bindingSet.BindOneWay(SizeControl, (v, value) => v.Hint = SizeControlHintFormatter.Format(value), vm => vm.PendingOrderViewModel.SizeViewModel.SizeValuesViewModel.Label);

        bindingSet.BindText(PlaceOrderButton, vm => vm.PendingOrderViewModel.CreateOrderButtonTitle);
        // The enabled state here and the background binding at the end of the method both follow
        // CanExecutePendingOrder, so the button looks and acts disabled at the same moment.
        bindingSet.BindOneWay(PlaceOrderButton, (v, value) => v.Enabled = value, vm => vm.PendingOrderViewModel.CanExecutePendingOrder);

        bindingSet.BindClick(SellButton, vm => vm.PendingOrderViewModel.SelectSellCommand);
        bindingSet.BindClick(BuyButton, vm => vm.PendingOrderViewModel.SelectBuyCommand);

        bindingSet.BindClick(PlaceOrderButton, vm => vm.PendingOrderViewModel.PlaceOrderCommand);
        
        // Both buttons watch TradeSide. The active one gets a transparent fill and a coloured
        // stroke, and the other gets the disabled fill and no stroke. For example, with
        // TradeSide.Sell the sell button is outlined and the buy button is filled with the
        // disabled colour.
        bindingSet
            .BindOneWay(SellButton, (v, tradeSide) =>
            {
                bool isActive = tradeSide == TradeSide.Sell;
                v.SetBackgroundColor(isActive ? Color.Transparent : v.GetDisabledButtonBackgroundColor());
                v.StrokeColor = ColorStateList.ValueOf(isActive ? v.GetMaterialColor(2130903302) : Color.Transparent);
            }, vm => vm.PendingOrderViewModel.TradeSide)
            .BindOneWay(BuyButton, (v, tradeSide) =>
            {
                bool isActive = tradeSide == TradeSide.Buy;
                v.SetBackgroundColor(isActive ? Color.Transparent : v.GetDisabledButtonBackgroundColor());
                v.StrokeColor = ColorStateList.ValueOf(isActive ? v.GetMaterialColor(2130903323) : Color.Transparent);
            }, vm => vm.PendingOrderViewModel.TradeSide);
		
		// The fill uses the same theme colour attribute as the active buy button's stroke, or the
		// disabled colour when the order cannot be placed.
		bindingSet.BindOneWay(PlaceOrderButton, (v, canExecute) => v.SetBackgroundColor(canExecute ? v.GetMaterialColor(2130903323) : v.GetDisabledButtonBackgroundColor()), vm => vm.PendingOrderViewModel.CanExecutePendingOrder);
    }

    protected override void Localize()
    {
        base.Localize();

        // The colon and trailing space separate each label from its value view.
        BidTextLabelView.Text = $"{MobileStrings.Bid}: ";
        AskLabelTextView.Text = $"{MobileStrings.Ask}: ";

        BuyButton.Text = MobileStrings.Buy;
        SellButton.Text = MobileStrings.Sell;
    }

    protected override void OnLayoutReady()
    {
        base.OnLayoutReady();

        // The null-conditional guard skips the call if the layout has no size control under this
        // id.
        SizeControl?.DisableError();
    }
}
