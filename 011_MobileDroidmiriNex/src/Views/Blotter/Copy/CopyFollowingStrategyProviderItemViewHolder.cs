/*
 * Shows one followed copy-trading strategy as a recycler list item whose content lives in a view
 * stub. Before the content is bound, the preview step copies only the title and time straight from
 * the view model. Localize fills the fixed labels, and CreateBindings then links view-model values
 * to the icon, ROI text and colour, chart, detail fields and details button. Every child view is
 * looked up by resource id on each access, so nothing is cached between calls. Each override runs
 * its base version first.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using System.Linq.Expressions;
using Core.Binding.BindingContext;
using Mobile.ViewModels.ValueSources;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Common.Domain.Account;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyFollowingStrategyProviderItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowingViewModel>
    {
        /// <summary>
        /// Id of the view stub in the item layout that holds this item's content.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.CopyFollowingItemViewStub;

        public CopyFollowingStrategyProviderItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base (view, context)
        {
        }

        /// <summary>
        /// Plain one-time assignments rather than bindings, so these two texts don't update when
        /// the view model changes later.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowingViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }
        
        protected override void Localize()
        {
            base.Localize();
            
            // Set as fixed text, unlike the other labels, which come from MobileStrings.
            RoiTextView.Text = "ROI";

            StrategyNameTextView.Text = MobileStrings.StrategyName;
            CopyTradingAccountTextView.Text = MobileStrings.CopyTradingAccount;
            CurrentInvestmentTextView.Text = MobileStrings.CurrentInvestment;
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowingViewModel>, ICopyFollowingViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The converter maps the account environment type to a background drawable id for the
            // icon.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.ContentViewModel.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);

            // The same AllTimeTwroiRate drives both the formatted text and its colour. The colour
            // converter gets the target view and is created anew each time bindings are built.
            bindingSet.BindText(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance);
            bindingSet.BindTextColor(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, new EquityToColorConverter(RoiValueTextView));

            bindingSet.BindProperty(BlotterRoiChartCanvasView,
                v => v.Rois, vm => vm.ContentViewModel.Rois);

            // The chart's IsLive flag comes from the environment type through the converter, not
            // from a separate view-model property.
            bindingSet.BindProperty(BlotterRoiChartCanvasView,
                v => v.IsLive, vm => vm.ContentViewModel.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance);

            // Only EnvironmentType.Live gets the white icon. Every other environment type falls
            // through to the black one.
            bindingSet.BindDrawableId(StartFollowingImageView,
                vm => vm.ContentViewModel.EnvironmentType,
                environmentType => environmentType == EnvironmentType.Live ? Resource.Drawable.ic_product_white_24 : Resource.Drawable.ic_product_black_24);

            // Visible and inverted visibility on the same flag keep exactly one of the chart
            // container and the start-following image shown. For example, IsChartVisible true
            // shows the chart and hides the image.
            bindingSet.BindVisibility(ChartContainerView, vm => vm.IsChartVisible).BindInvertedVisibility(StartFollowingImageView, vm => vm.IsChartVisible);
            bindingSet.BindText(StrategyNameValueTextView, vm => vm.ContentViewModel.StrategyProviderName);
            bindingSet.BindText(CopyTradingAccountValueTextView, vm => vm.ContentViewModel.CopyTradingAccount);
            bindingSet.BindText(CurrentInvestmentValueTextView, vm => vm.ContentViewModel.CurrentInvestment);

            bindingSet.BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
            // One command drives both the tap action and whether the button is enabled.
            bindingSet.BindClickAndEnability(ShowDetailsButton, vm => vm.ShowDetailsCommand);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Asks the ROI value view to be measured again once the holder is attached. The
            // null-conditional skips the call when the view isn't found.
            RoiValueTextView?.RequestLayout();
        }

        /// <summary>
        /// These expression-bodied properties run FindViewById on every read, so a repeated use in
        /// one method repeats the lookup.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.CopyFollowingItemContentViewIconImageView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.CopyFollowingItemContentViewTitleTextView);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.CopyFollowingItemContentViewTimeTextView);

        private TextView RoiTextView => FindTextViewById(Resource.Id.CopyFollowingItemRoiContainerRoiTextView);

        private TextView RoiValueTextView => FindTextViewById(Resource.Id.CopyFollowingItemRoiContainerValueTextView);

        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.CopyFollowingItemRoiContainerChartCanvasView);

        private TextView StrategyNameTextView => FindTextViewById(Resource.Id.CopyFollowingItemContentViewStrategyNameTextView);

        private TextView StrategyNameValueTextView => FindTextViewById(Resource.Id.CopyFollowingItemContentViewStrategyNameValueTextView);

        private TextView CopyTradingAccountTextView => FindTextViewById(Resource.Id.CopyFollowingItemCopyTradingAccountNameTextView);

        private TextView CopyTradingAccountValueTextView => FindTextViewById(Resource.Id.CopyFollowingItemCopyTradingAccountIdTextView);

        private TextView CurrentInvestmentTextView => FindTextViewById(Resource.Id.CopyFollowingItemCurrentInvestmentNameTextView);

        private TextView CurrentInvestmentValueTextView => FindTextViewById(Resource.Id.CopyFollowingItemCurrentInvestmentValueTextView);

        private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.CopyFollowingItemShowDetailsButton);

        private View ChartContainerView => FindViewById<View>(Resource.Id.CopyFollowingItemChartContainerView);

        private ImageView StartFollowingImageView => FindViewById<ImageView>(Resource.Id.CopyFollowingItemStartFollowingImageView);

        /// <summary>
        /// Shorthand for the TextView lookups above. It behaves the same as calling
        /// FindViewById&lt;TextView&gt; directly.
        /// </summary>
        private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
    }
}
