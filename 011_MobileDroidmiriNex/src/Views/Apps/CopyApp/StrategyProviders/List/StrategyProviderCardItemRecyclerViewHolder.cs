/*
 * Binds one strategy-provider card in a RecyclerView list to an IStrategyProviderListItemViewModel
 * and adds an overlay that covers the card once the strategy is marked deleted. The view holder
 * first sets the fixed label texts in Localize. Its CreateBindings then connects each child view
 * to a view-model property or command. It also passes its own view model to the overlay through
 * BindDataContext. The overlay then binds its visibility and its button to that same item. Child
 * views are looked up by resource id through properties that call FindViewById on every access.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.Card;
using Common.Domain.Copy.Roi;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Converters;
using System;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// Registers this class under the Java-side name that a layout file would use to inflate the
    /// overlay as a custom view.
    /// </summary>
    [Register("mirinex.StrategyProviderListItemDeletedOverlay")]
    public class StrategyProviderListItemDeletedOverlay : BindableConstraintView<StrategyProviderListItemDeletedOverlay, IStrategyProviderListItemViewModel>
    {
        /// <summary>
        /// The code-only constructor passes a null attribute set, so no XML attributes are applied.
        /// </summary>
        public StrategyProviderListItemDeletedOverlay(Context context)
            : base(context, null)
        {
        }

        public StrategyProviderListItemDeletedOverlay(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.strategy_provider_list_item_deleted_overlay;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Paints a black background from the theme with a transparency amount applied, so the
            // card stays faintly visible underneath.
            SetBackgroundColor(this.GetMaterialColor(Resource.Attribute.miriNex_Black_Color).AddTransparency(87));

            // A clickable view consumes the touches it receives, so taps on the overlay are not
            // passed on to the card's own click and long-click handlers below it.
            Clickable = true;
        }

        protected override void CreateBindings(BindingDescriptionSet<StrategyProviderListItemDeletedOverlay, IStrategyProviderListItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The whole overlay, including its button, is shown only while the item's IsDeleted
            // flag is true.
            bindingSet.BindVisibility(this, vm => vm.MainDetailsViewModel.IsDeleted);

            // The button reuses the star's toggle command, so pressing it removes the favorite the
            // same way. It appears only while the item is on the favorites list.
            bindingSet
                .BindClickAndEnability(RemoveFromFavoritesButton, vm => vm.ToggleIsFavoriteStatusCommand)
                .BindVisibility(RemoveFromFavoritesButton, vm => vm.IsOnFavoritesList);
        }

        protected override void Localize()
        {
            base.Localize();

            DeletedOverlayText.Text = MobileStrings.TheStrategyWasRemovedByProvider;
            RemoveFromFavoritesButton.Text = MobileStrings.RemoveFromList;
        }

        /// <summary>
        /// Each access searches the view tree again; the result is not cached.
        /// </summary>
        private TextView DeletedOverlayText => FindViewById<TextView>(Resource.Id.deletedOverlayText);

        private Button RemoveFromFavoritesButton => FindViewById<Button>(Resource.Id.removeFromFavoritesButton);
    }

    /// <summary>
    /// View holder for one card in the strategy-provider list. Its views and bindings are set up
    /// through the base class overrides below.
    /// </summary>
    public class StrategyProviderCardItemRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>
    {
        public StrategyProviderCardItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            AllTimeTwroiLabelTextView.Text = MobileStrings.Copy_AllTimeROI;
            // These short labels and the Demo/Live tags are fixed literals. Only the ROI label and
            // the Free label come from localized strings.
            ManagementFeeLabelTextView.Text = "M:";
            PerformanceFeeLabelTextView.Text = "P:";
            VolumeLabelTextView.Text = "V:";
            MinInvLabelTextView.Text = "Min. Inv.:";
            FreeLabelTextView.Text = MobileStrings.StrategyProviderRecyclerViewHolder_Free;
            DemoAccountTypeTextView.Text = "Demo";
            LiveAccountTypeTextView.Text = "Live";
        }

        /// <summary>
        /// Builds one fluent chain of bindings from the card's views to the item's main details,
        /// ROI chart and commands. The last binding hands the whole view model to the deleted
        /// overlay, which resolves its own bindings against the same item.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel> bindingSet)
        {
            // Live and Demo use the same IsLive flag, one plain and one inverted, so exactly one
            // tag shows. IsFree works the same way: it shows the Free label and hides the
            // management fee and the volume and performance-fee layouts. With .NET formatting, the
            // "%" in "0.00%" multiplies by 100, so a fee of 0.025 shows as "2.50%". The volume
            // text puts a non-breaking space after the dollar sign, giving "$ 12.5" with the sign
            // and number kept on one line. The card's click and long click both run
            // ShowDetailsCommand.
            bindingSet
                .BindVisibility(LiveAccountTypeTextView, vm => vm.MainDetailsViewModel.IsLive)
                .BindInvertedVisibility(DemoAccountTypeTextView, vm => vm.MainDetailsViewModel.IsLive)
                .BindText(StrategyNameTextView, vm => vm.MainDetailsViewModel.StrategyProviderName)
                .BindClickAndEnability(ShareImageView, vm => vm.ShareCommand)
                .BindClickAndEnability(ToggleIsFavoriteStatusImageButton, vm => vm.ToggleIsFavoriteStatusCommand)
                .BindDrawableId(ToggleIsFavoriteStatusImageButton, vm => vm.IsFavorite, value => value ? Resource.Drawable.star_simple_on : Resource.Drawable.star_simple_off)
                .BindText(AvatarTextView, vm => vm.MainDetailsViewModel.UserNickname, userNickname => userNickname.OnlyFirstLetterInUpperCase())
                .BindText(UserNicknameTextView, vm => vm.MainDetailsViewModel.UserNickname)
                .BindText(MinInvCurrencyTextView, vm => vm.MainDetailsViewModel.MinInvestmentCurrency)
                .BindText(MinInvValueTextView, vm => vm.MainDetailsViewModel.MinInvestment)
                .BindText(ManagementFeeValueTextView, vm => vm.MainDetailsViewModel.ManagementFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}")
                .BindText(PerformanceFeeValueTextView, vm => vm.MainDetailsViewModel.PerformanceFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}")
                .BindText(VolumeValueTextView, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted, StringFormatConverter.Instance, "$\u00A0{0}")
                .BindVisibility(FreeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(ManagementFeeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(ManagementFeeValueTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(VolumeLayout, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(PerformanceFeeLayout, vm => vm.MainDetailsViewModel.IsFree)
                .BindClick(CardView, vm => vm.ShowDetailsCommand)
                .BindLongClick(CardView, vm => vm.ShowDetailsCommand)
                .BindText(RoiLabelTextView, vm => vm.RoiChartViewModel.StrategyRoiPeriod, period => period.ToShortDisplayName())

                .BindText(RoiValueTextView, vm => vm.RoiChartViewModel.ExtremumViewModel.Value, RoiValueInPercentToFormattedStringConverter.Instance)
                .BindTextColor(RoiValueTextView, vm => vm.RoiChartViewModel.ExtremumViewModel.Value, new EquityToColorConverter(RoiValueTextView))
                .BindText(AllTimeTwroiValueTextView, vm => vm.MainDetailsViewModel.ProviderAllTimeTwroi, RoiValueInRateToFormattedStringConverter.Instance)
                .BindTextColor(AllTimeTwroiValueTextView, vm => vm.MainDetailsViewModel.ProviderAllTimeTwroi, new EquityToColorConverter(AllTimeTwroiValueTextView))

                .BindProperty(RoiChartCanvasView, v => v.Rois, vm => vm.RoiChartViewModel.Rois)
                .BindProperty(RoiChartCanvasView, v => v.IsLive, vm => vm.RoiChartViewModel.IsLive)

                .BindDataContext(DeletedOverlay, vm => vm);
        }

        /// <summary>
        /// Each view property below calls FindViewById on every read. A missing id or a wrong view
        /// type in the item layout shows up only when a binding or Localize touches that property.
        /// </summary>
        private TextView DemoAccountTypeTextView => FindViewById<TextView>(Resource.Id.demoAccountTypeTextView);

        private TextView LiveAccountTypeTextView => FindViewById<TextView>(Resource.Id.liveAccountTypeTextView);

        private TextView StrategyNameTextView => FindViewById<TextView>(Resource.Id.strategyNameTextView);

        private TextView FreeLabelTextView => FindViewById<TextView>(Resource.Id.freeLabelTextView);
        
        private TextView MinInvLabelTextView => FindViewById<TextView>(Resource.Id.minInvLabelTextView);

        private TextView MinInvCurrencyTextView => FindViewById<TextView>(Resource.Id.minInvCurrencyTextView);

        private TextView MinInvValueTextView => FindViewById<TextView>(Resource.Id.minInvValueTextView);
        
        private TextView ManagementFeeLabelTextView => FindViewById<TextView>(Resource.Id.managementFeeLabelTextView);

        private TextView ManagementFeeValueTextView => FindViewById<TextView>(Resource.Id.managementFeeValueTextView);
        
        private TextView PerformanceFeeLabelTextView => FindViewById<TextView>(Resource.Id.performanceFeeLabelTextView);

        private TextView PerformanceFeeValueTextView => FindViewById<TextView>(Resource.Id.performanceFeeValueTextView);
        
        private TextView VolumeLabelTextView => FindViewById<TextView>(Resource.Id.volumeLabelTextView);

        private TextView VolumeValueTextView => FindViewById<TextView>(Resource.Id.volumeValueTextView);

        /// <summary>
        /// Custom chart view whose Rois and IsLive properties are set directly by the bindings
        /// rather than through text.
        /// </summary>
        private RoiChartCanvasView RoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.roiChartCanvasView);

        /// <summary>
        /// The star drawable switches between the on and off images as IsFavorite changes. Tapping
        /// the star runs the favorite toggle command.
        /// </summary>
        private AppCompatImageButton ToggleIsFavoriteStatusImageButton => FindViewById<AppCompatImageButton>(Resource.Id.toggleIsFavoriteStatusImageButton);

        private AppCompatImageButton ShareImageView => FindViewById<AppCompatImageButton>(Resource.Id.shareImageView);

        /// <summary>
        /// Shows only the nickname's first letter, upper-cased, as an avatar; the full nickname
        /// goes to the view below.
        /// </summary>
        private TextView AvatarTextView => FindViewById<TextView>(Resource.Id.avatarTextView);

        private TextView UserNicknameTextView => FindViewById<TextView>(Resource.Id.userNicknameTextView);

        private TextView AllTimeTwroiLabelTextView => FindViewById<TextView>(Resource.Id.allTimeTwroiLabelTextView);
        
        private TextView AllTimeTwroiValueTextView => FindViewById<TextView>(Resource.Id.allTimeTwroiValueTextView);

        private TextView RoiLabelTextView => FindViewById<TextView>(Resource.Id.roiLabelTextView);
        
        /// <summary>
        /// The text and the colour of this value are both driven by the ROI chart's extremum value,
        /// each through its own converter.
        /// </summary>
        private TextView RoiValueTextView => FindViewById<TextView>(Resource.Id.roiValueTextView);

        private ConstraintLayout VolumeLayout => FindViewById<ConstraintLayout>(Resource.Id.volumeLayout);

        private ConstraintLayout PerformanceFeeLayout => FindViewById<ConstraintLayout>(Resource.Id.performanceFeeLayout);

        /// <summary>
        /// Both the click and the long-click bindings are attached to this card view.
        /// </summary>
        private MaterialCardView CardView => FindViewById<MaterialCardView>(Resource.Id.cardView);
        
        /// <summary>
        /// Overlay instance from the item layout. It receives the item view model as its data
        /// context at the end of CreateBindings.
        /// </summary>
        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.deletedOverlay);
    }
}
