/*
 * Shows one blotter list row with a title, a time, an ROI figure and chart, investor and
 * environment details, investment amounts and a button that runs a command. The row is filled two
 * ways. OnUpdatePreview writes the title and time straight into their views, and CreateBindings
 * ties every view, those two included, to the view model. Localize sets the fixed captions. Each
 * view property calls FindViewById on every access instead of caching the view, and the detail
 * views are looked up in the layout named by ViewStubResourceId.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Common.Domain.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Converters;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyFollowerAddedFundsItemViewHolder: RecyclerViewHolderWithViewStub<ICopyFollowerAddedFundsItemViewModel>
    {
        #region Constructors
        
        public CopyFollowerAddedFundsItemViewHolder(View view, IMvxAndroidBindingContext context) : 
            base(view, context)
        {
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Copies the title and time directly, without the binding set, so these two views can show
        /// text even where CreateBindings has not run; both values are bound again below.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerAddedFundsItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            // TimeViewModel is dereferenced with no null check, so a view model whose
            // TimeViewModel is null throws here.
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            base.Localize();

            // The ROI caption is a fixed literal rather than a MobileStrings entry, so it reads
            // the same in every language.
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            AdditionalInvestmentTextView.Text = MobileStrings.AdditionalInvestment;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }
        
        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerAddedFundsItemViewModel>, ICopyFollowerAddedFundsItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Every Bind call returns the set, so the calls chain. AllTimeTwroiRate drives both
            // the ROI text and its colour, and EnvironmentType drives both the icon and the
            // chart's IsLive flag. The environment text instead comes from
            // FollowerEnvironmentType, a separate property.
            bindingSet
                .BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(RoiValueTextView, vm => vm.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance)
                .BindTextColor(RoiValueTextView, vm => vm.AllTimeTwroiRate, new EquityToColorConverter(RoiValueTextView))
                .BindProperty(BlotterRoiChartCanvasView, v => v.Rois, vm => vm.Rois)
                .BindProperty(BlotterRoiChartCanvasView, v => v.IsLive, vm => vm.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance)
                .BindText(InvestorValueView, vm => vm.InvestorNickname)
                .BindText(EnvironmentValueTextView, vm => vm.FollowerEnvironmentType, EnvironmentTypeToTextConverter.Instance)
                .BindText(AdditionalInvestmentValueTextView, vm => vm.AdditionalInvestment)
                .BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds)
                .BindClickAndEnability(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // The null-conditional skips the call when the view is not found; otherwise the ROI
            // value view is asked to measure and lay out again once the row is attached.
            RoiValueTextView?.RequestLayout();
        }

        #endregion

        #region Properties

        #region VisualElements

        private ImageView IconView => FindViewById<ImageView>(Resource.Id.iconView);
        
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.timeTextView);
        
        /// <summary>
        /// The base class receives this resource id through the override; it names the stub that
        /// holds the detail views looked up below.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.viewstub_fragment_blotter_items_copy_follower_added_funds;
        
        #endregion

        #region DividedLayout

        private TextView RoiTextView => FindTextViewById(Resource.Id.roiTextView);
        
        private TextView RoiValueTextView => FindTextViewById(Resource.Id.roiValueTextView);
        
        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.blotterRoiChartCanvasView);
        
        private TextView InvestorTextView => FindTextViewById(Resource.Id.investorTextView);
        
        private TextView InvestorValueView => FindTextViewById(Resource.Id.investorValueView);
        
        private TextView EnvironmentTextView => FindTextViewById(Resource.Id.environmentTextView);
        
        private TextView EnvironmentValueTextView => FindTextViewById(Resource.Id.environmentValueTextView);
        
        private TextView AdditionalInvestmentTextView => FindTextViewById(Resource.Id.additionalInvestmentTextView);
        
        private TextView AdditionalInvestmentValueTextView => FindTextViewById(Resource.Id.additionalInvestmentValueTextView);
        
        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(Resource.Id.totalLiveInvestedFundsTextView);
        
        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(Resource.Id.totalLiveInvestedFundsValueTextView);
        
        private Button NavigateToStrategyButton => FindViewById<Button>(Resource.Id.navigateToStrategyButton);
        
        /// <summary>
        /// This is shorthand so the detail text views need no repeated generic argument.
        /// </summary>
        private TextView FindTextViewById(int id) =>
            FindViewById<TextView>(id);
        
        #endregion

        #endregion
    }
}
