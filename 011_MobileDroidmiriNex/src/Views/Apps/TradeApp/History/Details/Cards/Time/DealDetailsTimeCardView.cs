/*
 * Shows the time section of a deal's details as a card inflated from its own layout and driven by
 * an IDealDetailsTimeCardViewModel. CreateBindings copies the matching, opening, execution and
 * closing time strings into their value fields and lets view-model flags hide optional rows.
 * Localize fills the static titles from MobileStrings. Opening time has no visibility binding
 * here, so its row is always shown by this class. Every view is found through a property that
 * looks it up by resource id on each read.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.DealDetails.Time;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Time
{
    /// <summary>
    /// Registers the class under a fixed Java name so Android layouts and the runtime can create it
    /// by that name rather than by a generated one.
    /// </summary>
    [global::Android.Runtime.Register("ctrader.DealDetailsTimeCardView")]
    public class DealDetailsTimeCardView : BindableView<
        DealDetailsTimeCardView,
        IDealDetailsTimeCardViewModel>
    {
        public DealDetailsTimeCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        

        /// <summary>
        /// The layout must contain every id looked up below, or the matching property returns no
        /// view.
        /// </summary>
        protected override int LayoutId => Resource.Layout.cardview_deal_details_time;

        

        protected override void CreateBindings(
            BindingDescriptionSet<DealDetailsTimeCardView, IDealDetailsTimeCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Execution and matching rows are hidden through ConstraintLayout Groups, which
            // control the views they reference together. The closing row has no group, so its
            // title and value are bound one by one to the same IsClosingTimeVisible flag.
            bindingSet
                .BindText(MatchingTimeValueTextView, model => model.MatchingTime)
                .BindText(OpeningTimeValueTextView, model => model.OpeningTime)
                .BindText(ExecutionTimeValueTextView, model => model.ExecutionTime)
                .BindText(ClosingTimeValueTextView, model => model.ClosingTime)
                .BindVisibility(ExecutionTimeGroup, model => model.IsExecutionTimeVisible)
                .BindVisibility(MatchingTimeGroup, model => model.IsMatchingTimeVisible)
                .BindVisibility(ClosingTimeValueTextView, model => model.IsClosingTimeVisible)
                .BindVisibility(ClosingTimeTitleTextView, model => model.IsClosingTimeVisible);
        }

        protected override void Localize()
        {
            // The base call runs first so shared localization is done before these titles are set.
            base.Localize();

            CardTitleView.Text = MobileStrings.Time;
            MatchingTimeTitleTextView.Text = MobileStrings.MatchingTime;
            OpeningTimeTitleTextView.Text = MobileStrings.OpeningTime;
            ClosingTimeTitleTextView.Text = MobileStrings.ClosingTime;
            // Only the titles are set here; the time values come from the bindings in
            // CreateBindings.
            ExecutionTimeTitleTextView.Text = MobileStrings.DealDetails_ExecutionTime_ms;
        }

        /// <summary>
        /// Expression-bodied, so each read calls FindViewById again; nothing is cached.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.CardTitleView);

        private TextView MatchingTimeTitleTextView => FindViewById<TextView>(Resource.Id.MatchingTimeTitleTextView);
        private TextView MatchingTimeValueTextView => FindViewById<TextView>(Resource.Id.MatchingTimeValueTextView);
        
        private TextView OpeningTimeTitleTextView => FindViewById<TextView>(Resource.Id.OpeningTimeTitleTextView);
        private TextView OpeningTimeValueTextView => FindViewById<TextView>(Resource.Id.OpeningTimeValueTextView);
        
        private TextView ExecutionTimeTitleTextView => FindViewById<TextView>(Resource.Id.ExecutionTimeTitleTextView);
        private TextView ExecutionTimeValueTextView => FindViewById<TextView>(Resource.Id.ExecutionTimeValueTextView);
        
        private TextView ClosingTimeTitleTextView => FindViewById<TextView>(Resource.Id.ClosingTimeTitleTextView);
        private TextView ClosingTimeValueTextView => FindViewById<TextView>(Resource.Id.ClosingTimeValueTextView);
        
        /// <summary>
        /// Group views have no content of their own; they only carry visibility for the views they
        /// reference.
        /// </summary>
        private Group ExecutionTimeGroup => FindViewById<Group>(Resource.Id.ExecutionTimeGroup);
        private Group MatchingTimeGroup => FindViewById<Group>(Resource.Id.MatchingTimeGroup);
    }
}
