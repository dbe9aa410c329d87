/*
 * Shows the "all trades" statistics card. Its inner statistic view and period label are bound to
 * TradeStatisticViewModel, a child of the card view model. The period picker can be opened from
 * two buttons, and both run the same change-period command.
 */
namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Controls;
using Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using static Mobile.LocalizedStrings.MobileStrings;

[global::Android.Runtime.Register("ctrader.StrategyProviderTradeStatisticCardView")]
public class StrategyProviderTradeStatisticCardView :
    BindableView<StrategyProviderTradeStatisticCardView, IStrategyProviderTradeStatisticCardViewModel>
{
    public StrategyProviderTradeStatisticCardView(Context context)
        : base(context)
    {
    }

    public StrategyProviderTradeStatisticCardView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    protected override int LayoutId => Resource.Layout.copy_pro_trade_statistic_card_layout;

    private TextView CardLabel => FindViewById<TextView>(Resource.Id.cardTitle);

    private TextView StatisticPeriodLabel => FindViewById<TextView>(Resource.Id.statisticPeriodTitle);

    private ImageButton StatisticPeriodImageButton =>
        FindViewById<ImageButton>(Resource.Id.statisticPeriodImageButton);

    private ImageButton StatisticPeriodArrowImageButton =>
        FindViewById<ImageButton>(Resource.Id.statisticPeriodArrowImageButton);

    private Copying.Details.Tabs.Performance.CopyTradeStatisticView TradeStatisticView =>
        FindViewById<Copying.Details.Tabs.Performance.CopyTradeStatisticView>(Resource.Id.strategyProviderTradeStatisticView);

    protected override void CreateBindings(
        BindingDescriptionSet<StrategyProviderTradeStatisticCardView, IStrategyProviderTradeStatisticCardViewModel>
            bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The period button and its arrow share one command, so both trigger the same action and
        // are enabled or disabled together.
        bindingSet.BindClickAndEnability(StatisticPeriodImageButton, vm => vm.ChangeStatisticPeriodCommand);
        bindingSet.BindClickAndEnability(StatisticPeriodArrowImageButton, vm => vm.ChangeStatisticPeriodCommand);
        // The label reads from the nested TradeStatisticViewModel, the same object used as the
        // statistic view's data context below, so the label and the figures come from one source.
        bindingSet.BindText(StatisticPeriodLabel, vm => vm.TradeStatisticViewModel.StatisticPeriodLabel);
        bindingSet.BindDataContext(TradeStatisticView, vm => vm.TradeStatisticViewModel);
    }

    protected override void Localize()
    {
        base.Localize();

        // The card title is a fixed localized string. Only the period label and the statistics are
        // bound.
        CardLabel.Text = AllTrades;
    }
}
