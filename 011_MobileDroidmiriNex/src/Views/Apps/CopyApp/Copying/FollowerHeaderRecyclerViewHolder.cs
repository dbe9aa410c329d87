/*
 * Header row for the list of copied strategies: it binds nothing from its view model and only
 * fills three column captions with localized text when the row is localized.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying
{
    public class FollowerHeaderRecyclerViewHolder : BaseRecyclerViewHolder<ICopyingTabViewModel>
    {
        public FollowerHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }


        /// <summary>
        /// Base localization runs first, then the captions are set; the follower row holder looks
        /// up the same strategy_name_text and strategy_roi_text ids for its values.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            StrategyNameTextView.Text = LocalizedStrings.MobileStrings.Strategy;
            CurrentEquityTextView.Text = LocalizedStrings.MobileStrings.CurrentEquity;
            RoiTextView.Text = LocalizedStrings.MobileStrings.AllTimeRoi;
        }

        private TextView StrategyNameTextView => FindViewById<TextView>(Resource.Id.strategy_name_text);
        private TextView CurrentEquityTextView => FindViewById<TextView>(Resource.Id.current_equity_text);
        private TextView RoiTextView => FindViewById<TextView>(Resource.Id.strategy_roi_text);
    }
}
