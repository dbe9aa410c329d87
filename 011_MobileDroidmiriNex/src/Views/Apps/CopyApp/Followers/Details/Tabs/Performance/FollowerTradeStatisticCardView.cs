/*
 * A card view that shows trade statistics for a follower, with a period label and two buttons that
 * change the statistic period. It inflates its own layout, binds both buttons to one command and
 * passes the nested statistics view model to the child statistic view. The card title is set in
 * Localize.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    /// <summary>
    /// Registers the Java type name under which Android finds this class, for example when a layout
    /// inflates it by name.
    /// </summary>
    [Android.Runtime.Register("ctrader.FollowerTradeStatisticCardView")]
    public class FollowerTradeStatisticCardView : BindableView<FollowerTradeStatisticCardView, IFollowerTradeStatisticCardViewModel>
    {
        /// <summary>
        /// The context-only constructor passes null attributes to the base view, so it gets the
        /// defaults that come from no XML attributes.
        /// </summary>
        public FollowerTradeStatisticCardView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Used when the view is inflated from XML, with that element's attributes.
        /// </summary>
        public FollowerTradeStatisticCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.fr_follower_trade_statistic_card;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FollowerTradeStatisticCardView, IFollowerTradeStatisticCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The icon button and the arrow button run the same command, so either one changes the
            // period, and both are enabled or disabled together.
            bindingSet.BindClickAndEnability(this.StatisticPeriodImageButton, v => v.ChangeStatisticPeriodCommand);
            bindingSet.BindClickAndEnability(this.StatisticPeriodArrowImageButton, v => v.ChangeStatisticPeriodCommand);
            // The period label is read through TradeStatisticViewModel, so it changes whenever
            // that nested view model changes.
            bindingSet.BindText(this.StatisticPeriodLabel, v => v.TradeStatisticViewModel.StatisticPeriodLabel);

            // The child statistic view binds against the nested view model, not against the card's
            // own view model.
            bindingSet.BindDataContext(this.TradeStatisticView, v => v.TradeStatisticViewModel);
        }

        protected override void Localize()
        {
            base.Localize();

            // The card title is fixed localized text and is not bound to the view model.
            this.CardLabel.Text = LocalizedStrings.MobileStrings.AllTrades;
        }

        /// <summary>
        /// Each view is looked up by id on every access, so these views are available only after
        /// the card's layout has been inflated.
        /// </summary>
        private TextView CardLabel => FindViewById<TextView>(Resource.Id.card_label);

        private TextView StatisticPeriodLabel => FindViewById<TextView>(Resource.Id.statistic_period_label);

        private ImageButton StatisticPeriodImageButton => FindViewById<ImageButton>(Resource.Id.statistic_period_image_button);

        private ImageButton StatisticPeriodArrowImageButton => FindViewById<ImageButton>(Resource.Id.statistic_period_arrow_image_button);

        private CopyTradeStatisticView TradeStatisticView => FindViewById<CopyTradeStatisticView>(Resource.Id.trade_statistic_card_view);
    }
}
