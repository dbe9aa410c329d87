/*
 * Footer row of the bonuses list. It binds four summary figures from the tab view model's nested
 * bonuses page view model to value text views, and it fills each figure's caption from localized
 * strings. The base holder drives both steps through CreateBindings and Localize.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using R = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesFooterRecyclerViewHolder : BaseRecyclerViewHolder<IMainBonusesTabViewModel>
    {
        public BonusesFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// The binding set is typed to the tab view model, so each path reaches through
        /// BonusesPageViewModel. The base bindings are set up before these.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IMainBonusesTabViewModel>, IMainBonusesTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(TotalBonusTextView, vm => vm.BonusesPageViewModel.TotalBonus);
            bindingSet.BindText(ActiveBonusTextView, vm => vm.BonusesPageViewModel.ActiveBonus);
            bindingSet.BindText(RatioTextView, vm => vm.BonusesPageViewModel.Ratio);
            bindingSet.BindText(ConvertedTextView, vm => vm.BonusesPageViewModel.Converted);
        }

        /// <summary>
        /// Captions are assigned directly rather than bound, so they change only when Localize
        /// runs.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            TotalBonusTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.TotalBonus;
            ActiveBonusTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.ActiveBonus;
            RatioTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Ratio;
            ConvertedTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Converted;
        }

        /// <summary>
        /// Each of these expression-bodied properties repeats the view lookup on every read, and
        /// none caches the TextView.
        /// </summary>
        private TextView TotalBonusTitleTextView => this.FindViewById<TextView>(R.Id.TotalBonusTitleTextView);

        private TextView TotalBonusTextView => this.FindViewById<TextView>(R.Id.TotalBonusTextView);

        private TextView ActiveBonusTitleTextView => FindViewById<TextView>(R.Id.ActiveBonusTitleTextView);

        private TextView ActiveBonusTextView => FindViewById<TextView>(R.Id.ActiveBonusTextView);

        private TextView RatioTitleTextView => FindViewById<TextView>(R.Id.RatioTitleTextView);

        private TextView RatioTextView => FindViewById<TextView>(R.Id.RatioTextView);

        private TextView ConvertedTitleTextView => FindViewById<TextView>(R.Id.ConvertedTitleTextView);

        private TextView ConvertedTextView => FindViewById<TextView>(R.Id.ConvertedTextView);
    }
}
