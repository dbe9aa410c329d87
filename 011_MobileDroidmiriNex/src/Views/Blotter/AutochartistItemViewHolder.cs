/*
 * Shows one Autochartist entry in a blotter list, as a recycler view holder whose content sits in
 * a view stub and whose fields are all filled by data bindings. CreateBindings wires the row's
 * views to IAutochartistItemViewModel and its nested AutochartistViewModel, and Localize sets the
 * fixed captions. The attach and detach overrides keep the view model's IsInVisibleArea flag in
 * step with whether the row is in the window. The flag is also seeded when bindings are created,
 * because the row may already be attached then.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// The element properties are expression-bodied, so FindViewById runs again on each access and
    /// no view reference is stored.
    /// </summary>
    public class AutochartistItemViewHolder : RecyclerViewHolderWithViewStub<IAutochartistItemViewModel>
    {
        #region Constructors

        public AutochartistItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        #endregion

        #region Elements

        #region Layout

        private ConstraintLayout Layout => FindViewById<ConstraintLayout>(Resource.Id.Layout);

        #endregion

        #region Title and time

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.TimeTextView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);

        #endregion

        #region Image

        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ImageView);
        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.ImageProgressBar);

        #endregion

        #region Direction elements

        private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.DirectionTitleTextView);
        private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.DirectionImageView);
        private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.DirectionTextView);

        #endregion

        #region Length details

        private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.LengthTitleTextView);
        private TextView LengthTextView => FindViewById<TextView>(Resource.Id.LengthTextView);

        #endregion

        #region Quality details

        private TextView QualityTitleTextView => FindViewById<TextView>(Resource.Id.QualityTitleTextView);
        private TextView QualityNaTextView => FindViewById<TextView>(Resource.Id.QualityNaTextView);
        private AppCompatImageButton SettingsButton => FindViewById<AppCompatImageButton>(Resource.Id.SettingsButton);
        private ProgressBarCanvasView QualityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.QualityCanvasView);

        #endregion

        #region Symbol is not available

        private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(Resource.Id.SymbolIsNotApplicableTextView);

        #endregion

        #region Trade view

        private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(Resource.Id.TradeView);

        #endregion

        #endregion

        #region Properties

        protected override int ViewStubResourceId => Resource.Layout.AutochartistItemContent;

        #endregion

        #region Methods

        /// <summary>
        /// Left empty, so the title, time and other fields appear only through the bindings set in
        /// CreateBindings.
        /// </summary>
        protected override void OnUpdatePreview(IAutochartistItemViewModel viewModel)
        {
            
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<IAutochartistItemViewModel>, IAutochartistItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The whole row is the click target for the details command, and the settings button
            // has its own command. Click and enabled state follow each command. The image binds
            // from the byte array, and the progress bar shows while that array is null or empty.
            // The quality bar and the N/A text use opposite null converters on the same Quality,
            // so one replaces the other. The direction icon's visibility and drawable both follow
            // Direction.
            bindingSet.BindClickAndEnability(Layout, vm => vm.ShowDetailsCommand)
                .BindClickAndEnability(SettingsButton, vm => vm.ShowSettingsCommand)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindImageFromByteArray(ImageView, vm => vm.AutochartistViewModel.ImageViewModel.Image)
                .BindVisibility(ImageProgressBar, vm => vm.AutochartistViewModel.ImageViewModel.Image, image => image.IsNullOrEmpty())
                .BindText(DirectionTextView, vm => vm.AutochartistViewModel.DirectionString)
                .BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction, NullToGoneNotNullToVisibleConverter.Instance)
                .BindDrawableId(DirectionImageView, vm => vm.AutochartistViewModel.Direction, DirectionToImageConverter.Instance)
                .BindText(LengthTextView, vm => vm.AutochartistViewModel.LengthString)
                .BindVisibility(QualityCanvasView, vm => vm.AutochartistViewModel.Quality, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(QualityNaTextView, vm => vm.AutochartistViewModel.Quality, NullToVisibleNotNullToGoneConverter.Instance)
                .BindProgressBarValue(QualityCanvasView, vm => vm.AutochartistViewModel.Quality)
                .BindInvertedVisibility(SymbolIsNotApplicableTextView, vm => vm.IsSymbolApplicable)
                .BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
                .BindVisibility(AutochartistTradeView, vm => vm.IsSymbolApplicable);

            // Bindings can be made while the row is already attached, and then no attach callback
            // follows to set the flag, so it is seeded from IsAttachedToWindow here.
            if (ViewModel != null)
            {
                ViewModel.IsInVisibleArea = IsAttachedToWindow;
            }
        }

        /// <summary>
        /// Calls base first, then marks the view model as visible. If no view model is set yet,
        /// CreateBindings seeds the flag later.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (ViewModel != null)
            {
                ViewModel.IsInVisibleArea = true;
            }
        }

        /// <summary>
        /// Clears the flag before calling base, the reverse of the attach order.
        /// </summary>
        public override void OnDetachedFromWindow()
        {
            if (ViewModel != null)
            {
                ViewModel.IsInVisibleArea = false;
            }

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// The three section titles go through the _0_WithColon format string, with the section
        /// name as its one argument. The N/A and not-applicable texts are set as they are.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            DirectionTitleTextView.Text = string.Format(MobileStrings._0_WithColon, MobileStrings.Direction);
            LengthTitleTextView.Text = string.Format(MobileStrings._0_WithColon, MobileStrings.Length);
            QualityTitleTextView.Text = string.Format(MobileStrings._0_WithColon, MobileStrings.Quality);
            QualityNaTextView.Text = MobileStrings.NA;
            SymbolIsNotApplicableTextView.Text = MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
        }

        #endregion
    }
}
