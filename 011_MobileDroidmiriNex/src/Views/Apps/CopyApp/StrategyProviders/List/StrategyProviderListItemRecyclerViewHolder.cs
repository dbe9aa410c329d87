/*
 * Renders one strategy provider row in a recycler list by binding its views to an
 * IStrategyProviderListItemViewModel. Localize sets the static captions and CreateBindings ties
 * each view to a view model property, both hooked into the base holder. Nearly all values come
 * from the nested MainDetailsViewModel, while the ROI chart and the deleted overlay each get their
 * own data context. OnAttachedToWindow enlarges the favorite button's touch area every time the
 * row is attached.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class StrategyProviderListItemRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>
    {
        /// <summary>
        /// Extra touch margin passed to IncreaseTapableAreaForOnlyOneViewInParent when the row
        /// attaches, so the small star button is easier to hit than its drawn size.
        /// </summary>
        private const int AddToFavoritesButtonExtraTapAreaInDiu = 16;

        public StrategyProviderListItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            
            // Runs on every attach rather than once in the constructor, so the enlargement is
            // applied again whenever the holder's view is attached.
            ToggleIsFavoriteStatusImageButton.IncreaseTapableAreaForOnlyOneViewInParent(AddToFavoritesButtonExtraTapAreaInDiu);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Most captions are short fixed abbreviations; only the free label is read from
            // MobileStrings.
            ManagementFeeLabelTextView.Text = "M:";
            PerformanceFeeLabelTextView.Text = "P:";
            VolumeLabelTextView.Text = "V:";
            MinInvLabelTextView.Text = "Min. Inv.:";
            FreeLabelTextView.Text = MobileStrings.StrategyProviderRecyclerViewHolder_Free;
            LiveSignTextView.Text = "L";
            DemoSignTextView.Text = "D";
        }

        /// <summary>
        /// IsFree switches the fee area between two states: when true, the free label shows and all
        /// three fee label and value pairs (M, P, V) are hidden; when false, the reverse. IsLive
        /// shows exactly one of the L and D badges.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel> bindingSet)
        {
            // The star drawable follows IsFavorite (true gives ic_star_rate, false gives
            // favourites_ic_off), and the star runs its own toggle command while a tap anywhere
            // else on the row runs ShowDetailsCommand. Fee values use the percent format
            // "{0:0.00%}", which scales by 100, so a fee of 0.015 reads "1.50%". The volume text
            // puts a non-breaking space after "$" so the sign never wraps away from the amount.
            // The deleted overlay is given the whole item view model as its context.
            bindingSet
                .BindDataContext(RoiChartView, vm => vm.RoiChartViewModel)
                .BindDrawableId(ToggleIsFavoriteStatusImageButton, vm => vm.IsFavorite, value => value ? Resource.Drawable.ic_star_rate : Resource.Drawable.favourites_ic_off)
                .BindClickAndEnability(ToggleIsFavoriteStatusImageButton, vm => vm.ToggleIsFavoriteStatusCommand)
                .BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand)

                .BindText(StrategyNameTextView, vm => vm.MainDetailsViewModel.StrategyProviderName)

                .BindText(MinInvValueTextView, vm => vm.MainDetailsViewModel.MinInvestment)
                .BindText(MinInvCurrencyTextView, vm => vm.MainDetailsViewModel.MinInvestmentCurrency)

                .BindInvertedVisibility(ManagementFeeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(ManagementFeeValueTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindText(ManagementFeeValueTextView, vm => vm.MainDetailsViewModel.ManagementFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}")

                .BindInvertedVisibility(PerformanceFeeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(PerformanceFeeValueTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindText(PerformanceFeeValueTextView, vm => vm.MainDetailsViewModel.PerformanceFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}")

                .BindInvertedVisibility(VolumeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(VolumeValueTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindText(VolumeValueTextView, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted, StringFormatConverter.Instance, "$\u00A0{0}")

                .BindVisibility(FreeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
                
                .BindVisibility(LiveSignTextView, vm => vm.MainDetailsViewModel.IsLive)
                .BindInvertedVisibility(DemoSignTextView, vm => vm.MainDetailsViewModel.IsLive)

                .BindDataContext(DeletedOverlay, vm => vm);
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access. Note that the star button's
        /// id is FavoriteStatusImageView and the name view's id is FeedName.
        /// </summary>
        private AppCompatImageButton ToggleIsFavoriteStatusImageButton => FindViewById<AppCompatImageButton>(Resource.Id.FavoriteStatusImageView);
        private TextView LiveSignTextView => FindViewById<TextView>(Resource.Id.LiveSignTextView);
        private TextView DemoSignTextView => FindViewById<TextView>(Resource.Id.DemoSignTextView);
        private TextView StrategyNameTextView => FindViewById<TextView>(Resource.Id.FeedName);
        private TextView FreeLabelTextView => FindViewById<TextView>(Resource.Id.FreeLabelTextView);
        private TextView MinInvLabelTextView => FindViewById<TextView>(Resource.Id.MinInvLabelTextView);
        private TextView MinInvCurrencyTextView => FindViewById<TextView>(Resource.Id.MinInvCurrencyTextView);
        private TextView MinInvValueTextView => FindViewById<TextView>(Resource.Id.MinInvValueTextView);
        private TextView ManagementFeeLabelTextView => FindViewById<TextView>(Resource.Id.ManagementFeeLabelTextView);
        private TextView ManagementFeeValueTextView => FindViewById<TextView>(Resource.Id.ManagementFeeValueTextView);
        private TextView PerformanceFeeLabelTextView => FindViewById<TextView>(Resource.Id.PerformanceFeeLabelTextView);
        private TextView PerformanceFeeValueTextView => FindViewById<TextView>(Resource.Id.PerformanceFeeValueTextView);
        private TextView VolumeLabelTextView => FindViewById<TextView>(Resource.Id.VolumeLabelTextView);
        private TextView VolumeValueTextView => FindViewById<TextView>(Resource.Id.VolumeValueTextView);
        private RoiChartForListView RoiChartView => FindViewById<RoiChartForListView>(Resource.Id.StrategyProviderItemRoiChartView);
        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.DeletedOverlay);
    }
}
