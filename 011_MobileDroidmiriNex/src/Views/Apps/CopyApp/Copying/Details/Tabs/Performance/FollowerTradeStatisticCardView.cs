/*
 * Shows a trade-statistics card whose period can be changed by tapping either of two buttons. Both
 * buttons trigger the same view-model command, and the current period label is shown as bound
 * text. A nested CopyTradeStatisticView receives TradeStatisticViewModel as its own data context.
 * The card title is a fixed localized string.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.Droid.Infrastructure;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.Details.Tabs.Performance
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view by that name.
    /// </summary>
    [Register("mirinex.FollowerTradeStatisticCardView")]
    public class FollowerTradeStatisticCardView : BindableView<FollowerTradeStatisticCardView, IFollowerTradeStatisticCardViewModel>
    {
        /// <summary>
        /// This constructor is for creating the view in code and passes no attributes to the base.
        /// </summary>
        public FollowerTradeStatisticCardView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// This constructor is used when the view is inflated from XML with attributes.
        /// </summary>
        public FollowerTradeStatisticCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.copy_follower_trade_statistic_card;

        protected override void CreateBindings(BindingDescriptionSet<FollowerTradeStatisticCardView, IFollowerTradeStatisticCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Both the icon and the arrow trigger ChangeStatisticPeriodCommand, so a tap on either
            // one changes the period in the same way.
            bindingSet.BindClickAndEnability(StatisticPeriodImageButton, vm => vm.ChangeStatisticPeriodCommand);
            bindingSet.BindClickAndEnability(StatisticPeriodArrowImageButton, vm => vm.ChangeStatisticPeriodCommand);

            bindingSet.BindText(StatisticPeriodLabel, vm => vm.TradeStatisticViewModel.StatisticPeriodLabel);

            // The nested statistic view binds against TradeStatisticViewModel, the same object
            // that supplies the period label.
            bindingSet
                .BindDataContext(TradeStatisticView, vm => vm.TradeStatisticViewModel);
        }

        protected override void Localize()
        {
            base.Localize();

            CardLabel.Text = MobileStrings.AllTrades;
        }

        private TextView CardLabel => FindViewById<TextView>(Resource.Id.copy_follower_trade_statistics_card_label);
        private TextView StatisticPeriodLabel => FindViewById<TextView>(Resource.Id.trade_statistic_period_label);
        private ImageButton StatisticPeriodImageButton => FindViewById<ImageButton>(Resource.Id.trade_statistic_period_image_button);
        private ImageButton StatisticPeriodArrowImageButton => FindViewById<ImageButton>(Resource.Id.trade_statistic_period_arrow_image_button);
        private CopyTradeStatisticView TradeStatisticView => FindViewById<CopyTradeStatisticView>(Resource.Id.follower_trade_statistic_view);
    }
}
