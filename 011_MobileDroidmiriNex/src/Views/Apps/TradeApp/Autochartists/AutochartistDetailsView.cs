using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Google.Android.Material.Card;
using Google.Android.Material.Tabs;
using Common.Domain.TrendBars;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Converters;
using Android.Widget;
using Android.Views;
using Java.Lang;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Main;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists
{
    /// <summary>
    /// The base fragment is typed with IAutochartistDetailsViewModel, so the binding expressions in
    /// CreateBindings are checked against that interface.
    /// </summary>
    public class AutochartistDetailsView : BaseFullScreenFragment<IAutochartistDetailsViewModel>
    {
        /// <summary>
        /// Every Resource.Id looked up in the Controls region must exist in this layout for the
        /// lookups below to find their views.
        /// </summary>
        protected override int LayoutId => Resource.Layout.AutochartistDetailsView;

        /// <summary>
        /// Set through the BindProperty call in CreateBindings from the view model's ShowCopyright,
        /// so nothing in this class assigns it directly.
        /// </summary>
        [JetBrains.Annotations.UsedImplicitly]
        public bool ShowCopyright
        {
            // The value is read back from the view instead of a field, so it follows the current
            // visibility; Invisible would also read as false.
            get => CopyrightTextView.Visibility == ViewStates.Visible;
            set
            {
                CopyrightTextView.Visibility = value ? ViewStates.Visible : ViewStates.Gone;

                if (value)
                {
                    // The scroll is queued on the UI thread dispatcher instead of run inline, so
                    // it happens after this setter returns; Top is read only when the action runs.
                    Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() =>
                    {
                        NestedScrollView.ScrollTo(0, CopyrightTextView.Top);
                    });
                }
            }
        }

        /// <summary>
        /// Bindings are added in one fluent chain split into two statements; the second statement
        /// continues from the value the first chain returns.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IAutochartistDetailsViewModel>, IAutochartistDetailsViewModel> bindingSet)
        {
            // Bindings declared by the base fragment are created before the ones for this view.
            base.CreateBindings(view, bindingSet);

            // Text fields read preformatted strings from AutochartistViewModel, except the
            // interval, which takes the TimeFrame value and turns it into text with
            // TimeFrameToStringConverter. The key level and Fibonacci groups are bound with a null
            // converter, so their boolean flags drive visibility directly and only the matching
            // block of targets shows.
            var visibilityBindingSet = bindingSet
               .BindImageFromByteArray(
                    ImageView,
                    vm => vm.AutochartistViewModel.ImageViewModel.Image)
               .BindText(
                    IdentifiedTimeTextView,
                    vm => vm.AutochartistViewModel.IdentifiedTimeString)
               .BindText(
                    PatternTextView,
                    vm => vm.AutochartistViewModel.PatternString)
               .BindText(
                    DirectionTextView,
                    vm => vm.AutochartistViewModel.DirectionString)
               .BindText(
                    TrendChangeTextView,
                    vm => vm.AutochartistViewModel.TrendChangeString)
               .BindText(
                    IntervalTextView,
                    vm => vm.AutochartistViewModel.TimeFrame,
                    TimeFrameToStringConverter.Instance)
               .BindText(
                    LengthTextView,
                    vm => vm.AutochartistViewModel.LengthString)
               .BindText(
                    ForecastPriceTextView,
                    vm => vm.AutochartistViewModel.PredictionPriceFromString)
               .BindText(
                    ResistanceLevelTextView,
                    vm => vm.AutochartistViewModel.ResistanceLevelString)
               .BindText(
                    Target3TextView,
                    vm => vm.AutochartistViewModel.Target3String)
               .BindText(
                    Target5TextView,
                    vm => vm.AutochartistViewModel.Target5String)
               .BindText(
                    Target6TextView,
                    vm => vm.AutochartistViewModel.Target6String)
               .BindText(
                    Target7TextView,
                    vm => vm.AutochartistViewModel.Target7String)
               .BindText(
                    Target10TextView,
                    vm => vm.AutochartistViewModel.Target10String)
               .BindText(
                    Target12TextView,
                    vm => vm.AutochartistViewModel.Target12String)
               .BindText(
                    Target16TextView,
                    vm => vm.AutochartistViewModel.Target16String)
               .BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction, NullToGoneNotNullToVisibleConverter.Instance)
               .BindVisibility(KeyLevelGroup, vm => vm.AutochartistViewModel.IsKeyLevelAutochartist, null)
               .BindVisibility(FibonacciGroup, vm => vm.AutochartistViewModel.IsFibonacciAutochartist, null)
               .BindVisibility(InitialTrendCanvasView, vm => vm.AutochartistViewModel.InitialTrend, NullToGoneNotNullToVisibleConverter.Instance)
               .BindVisibility(VolumeCanvasView, vm => vm.AutochartistViewModel.VolumeIncrease, NullToGoneNotNullToVisibleConverter.Instance)
               .BindVisibility(UniformityCanvasView, vm => vm.AutochartistViewModel.Uniformity, NullToGoneNotNullToVisibleConverter.Instance)
               .BindVisibility(BreakoutCanvasView, vm => vm.AutochartistViewModel.Breakout, NullToGoneNotNullToVisibleConverter.Instance)
               .BindVisibility(QualityCanvasView, vm => vm.AutochartistViewModel.Quality, NullToGoneNotNullToVisibleConverter.Instance)
               .BindVisibility(ClarityCanvasView, vm => vm.AutochartistViewModel.Clarity, NullToGoneNotNullToVisibleConverter.Instance);

            visibilityBindingSet
              .BindVisibility(TimeSymmetryCanvasView, vm => vm.AutochartistViewModel.TimeSymmetry, NullToGoneNotNullToVisibleConverter.Instance)
              .BindVisibility(PriceSymmetryCanvasView, vm => vm.AutochartistViewModel.PriceSymmetry, NullToGoneNotNullToVisibleConverter.Instance)
              .BindProperty(this, v => v.ShowCopyright, vm => vm.ShowCopyright)

              .BindVisibility(InitialTrendNaTextView, vm => vm.AutochartistViewModel.InitialTrend, NullToVisibleNotNullToGoneConverter.Instance)
              .BindVisibility(VolumeNaTextView, vm => vm.AutochartistViewModel.VolumeIncrease, NullToVisibleNotNullToGoneConverter.Instance)
              .BindVisibility(UniformityNaTextView, vm => vm.AutochartistViewModel.Uniformity, NullToVisibleNotNullToGoneConverter.Instance)
              .BindVisibility(BreakoutNaTextView, vm => vm.AutochartistViewModel.Breakout, NullToVisibleNotNullToGoneConverter.Instance)
              .BindVisibility(QualityNaTextView, vm => vm.AutochartistViewModel.Quality, NullToVisibleNotNullToGoneConverter.Instance)
              .BindVisibility(ClarityNaTextView, vm => vm.AutochartistViewModel.Clarity, NullToVisibleNotNullToGoneConverter.Instance)
              .BindVisibility(TimeSymmetryNaTextView, vm => vm.AutochartistViewModel.TimeSymmetry, NullToVisibleNotNullToGoneConverter.Instance)
              .BindVisibility(PriceSymmetryNaTextView, vm => vm.AutochartistViewModel.PriceSymmetry, NullToVisibleNotNullToGoneConverter.Instance)

              .BindVisibility(SmallProgressBar, vm => vm.AutochartistViewModel, NullToVisibleNotNullToGoneConverter.Instance)
              .BindVisibility(NestedScrollView, vm => vm.AutochartistViewModel, NullToGoneNotNullToVisibleConverter.Instance)
              .BindDrawableId(
                    DirectionImageView,
                    vm => vm.AutochartistViewModel.Direction,
                    DirectionToImageConverter.Instance)
              .BindProgressBarValue(InitialTrendCanvasView, vm => vm.AutochartistViewModel.InitialTrend)
              .BindProgressBarValue(VolumeCanvasView, vm => vm.AutochartistViewModel.VolumeIncrease)
              .BindProgressBarValue(UniformityCanvasView, vm => vm.AutochartistViewModel.Uniformity)
              .BindProgressBarValue(BreakoutCanvasView, vm => vm.AutochartistViewModel.Breakout)
              .BindProgressBarValue(QualityCanvasView, vm => vm.AutochartistViewModel.Quality)
              .BindProgressBarValue(ClarityCanvasView, vm => vm.AutochartistViewModel.Clarity)
              .BindProgressBarValue(TimeSymmetryCanvasView, vm => vm.AutochartistViewModel.TimeSymmetry)
              .BindProgressBarValue(PriceSymmetryCanvasView, vm => vm.AutochartistViewModel.PriceSymmetry)

              .BindText(SymbolNameTextView, vm => vm.SymbolName)
              .BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
              .BindClickAndEnability(
                    ShowCopyrightImageButton,
                    vm => vm.ShowCopyrightCommand);
        }

        /// <summary>
        /// Sets text that does not come from the view model; these labels stay fixed while the
        /// bound values change.
        /// </summary>
        protected override void Localize(View view)
        {
            // Base localization runs first, and this view then fills its own labels.
            base.Localize(view);

            // Each title label gets the matching entry from MobileStrings; the value labels next
            // to them are filled by bindings, not here.
            IntervalTitleTextView.Text = MobileStrings.Interval;
            IdentifiedTimeTitleTextView.Text = MobileStrings.IdentifiedTime;
            PatternTitleTextView.Text = MobileStrings.Pattern;
            DirectionTitleTextView.Text = MobileStrings.Direction;
            TrendChangeTitleTextView.Text = MobileStrings.TrendChange;
            InitialTrendTitleTextView.Text = MobileStrings.InitialTrend;
            LengthTitleTextView.Text = MobileStrings.Length;
            VolumeTitleTextView.Text = MobileStrings.Volume;
            UniformityTitleTextView.Text = MobileStrings.Uniformity;
            BreakoutTitleTextView.Text = MobileStrings.Breakout;
            QualityTitleTextView.Text = MobileStrings.Quality;
            ClarityTitleTextView.Text = MobileStrings.Clarity;
            ForecastPriceTitleTextView.Text = MobileStrings.ForecastPrice;
            ResistanceLevelTitleTextView.Text = MobileStrings.ResistanceLevel;
            TimeSymmetryTitleTextView.Text = MobileStrings.TimeSymmetry;
            PriceSymmetryTitleTextView.Text = MobileStrings.PriceSymmetry;
            // Each target title is MobileStrings.Target_0 formatted with a fixed ratio string as
            // argument 0; the ratios are literal text, so they do not depend on culture number
            // formatting.
            Target3TitleTextView.Text = string.Format(MobileStrings.Target_0, "0.382");
            Target5TitleTextView.Text = string.Format(MobileStrings.Target_0, "0.500");
            Target6TitleTextView.Text = string.Format(MobileStrings.Target_0, "0.618");
            Target7TitleTextView.Text = string.Format(MobileStrings.Target_0, "0.786");
            Target10TitleTextView.Text = string.Format(MobileStrings.Target_0, "1.000");
            Target12TitleTextView.Text = string.Format(MobileStrings.Target_0, "1.272");
            Target16TitleTextView.Text = string.Format(MobileStrings.Target_0, "1.618");
            // The "not available" labels are only visible when the matching score is null, as set
            // up by the paired bindings in CreateBindings.
            InitialTrendNaTextView.Text = MobileStrings.NA;
            // The volume, time symmetry and price symmetry labels append the digits 1, 2 and 3 to
            // the NA text, while the other NA labels use it unchanged.
            VolumeNaTextView.Text = MobileStrings.NA + "1";
            UniformityNaTextView.Text = MobileStrings.NA;
            BreakoutNaTextView.Text = MobileStrings.NA;
            QualityNaTextView.Text = MobileStrings.NA;
            ClarityNaTextView.Text = MobileStrings.NA;
            TimeSymmetryNaTextView.Text = MobileStrings.NA + "2";
            PriceSymmetryNaTextView.Text = MobileStrings.NA + "3";
            SourceTextView.Text = MobileStrings.SourceAutochartist;
            CopyrightTextView.Text = MobileStrings.AutochartistDetailsCopyright;
        }

        #region Controls

        /// <summary>
        /// No control is cached: each property calls FindViewById on every read, so code that
        /// touches a control many times repeats the lookup.
        /// </summary>
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ImageView);

        private TextView IntervalTitleTextView => FindViewById<TextView>(Resource.Id.IntervalTitleTextView);
        private TextView IntervalTextView => FindViewById<TextView>(Resource.Id.IntervalTextView);

        private TextView IdentifiedTimeTitleTextView => FindViewById<TextView>(Resource.Id.IdentifiedTimeTitleTextView);
        private TextView IdentifiedTimeTextView => FindViewById<TextView>(Resource.Id.IdentifiedTimeTextView);

        private TextView PatternTitleTextView => FindViewById<TextView>(Resource.Id.PatternTitleTextView);
        private TextView PatternTextView => FindViewById<TextView>(Resource.Id.PatternTextView);

        private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.DirectionTitleTextView);
        private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.DirectionTextView);
        private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.DirectionImageView);

        private TextView TrendChangeTitleTextView => FindViewById<TextView>(Resource.Id.TrendChangeTitleTextView);
        private TextView TrendChangeTextView => FindViewById<TextView>(Resource.Id.TrendChangeTextView);

        private TextView InitialTrendTitleTextView => FindViewById<TextView>(Resource.Id.InitialTrendTitleTextView);
        private TextView InitialTrendNaTextView => FindViewById<TextView>(Resource.Id.InitialTrendNaTextView);
        /// <summary>
        /// Each ProgressBarCanvasView takes both its bar value and its visibility from the same
        /// nullable score property.
        /// </summary>
        private ProgressBarCanvasView InitialTrendCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.InitialTrendCanvasView);

        private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.LengthTitleTextView);
        private TextView LengthTextView => FindViewById<TextView>(Resource.Id.LengthTextView);

        private TextView VolumeTitleTextView => FindViewById<TextView>(Resource.Id.VolumeTitleTextView);
        /// <summary>
        /// From volume onward, the NA label properties look up ids without "Na" in them, such as
        /// Resource.Id.VolumeTextView, so the property name and the layout id differ.
        /// </summary>
        private TextView VolumeNaTextView => FindViewById<TextView>(Resource.Id.VolumeTextView);
        private ProgressBarCanvasView VolumeCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.VolumeCanvasView);

        private TextView UniformityTitleTextView => FindViewById<TextView>(Resource.Id.UniformityTitleTextView);
        private TextView UniformityNaTextView => FindViewById<TextView>(Resource.Id.UniformityTextView);
        private ProgressBarCanvasView UniformityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.UniformityCanvasView);

        private TextView BreakoutTitleTextView => FindViewById<TextView>(Resource.Id.BreakoutTitleTextView);
        private TextView BreakoutNaTextView => FindViewById<TextView>(Resource.Id.BreakoutTextView);
        private ProgressBarCanvasView BreakoutCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.BreakoutCanvasView);

        private TextView QualityTitleTextView => FindViewById<TextView>(Resource.Id.QualityTitleTextView);
        private TextView QualityNaTextView => FindViewById<TextView>(Resource.Id.QualityTextView);
        private ProgressBarCanvasView QualityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.QualityCanvasView);

        private TextView ClarityTitleTextView => FindViewById<TextView>(Resource.Id.ClarityTitleTextView);
        private TextView ClarityNaTextView => FindViewById<TextView>(Resource.Id.ClarityTextView);
        private ProgressBarCanvasView ClarityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.ClarityCanvasView);

        private TextView ForecastPriceTitleTextView => FindViewById<TextView>(Resource.Id.ForecastPriceTitleTextView);
        private TextView ForecastPriceTextView => FindViewById<TextView>(Resource.Id.ForecastPriceTextView);

        private TextView ResistanceLevelTitleTextView => FindViewById<TextView>(Resource.Id.ResistanceLevelTitleTextView);
        private TextView ResistanceLevelTextView => FindViewById<TextView>(Resource.Id.ResistanceLevelTextView);

        /// <summary>
        /// A ConstraintLayout Group applies its visibility to all views it references, so one
        /// binding shows or hides the whole key level block.
        /// </summary>
        private Group KeyLevelGroup => FindViewById<Group>(Resource.Id.KeyLevelGroup);

        private TextView TimeSymmetryTitleTextView => FindViewById<TextView>(Resource.Id.TimeSymmetryTitleTextView);
        private TextView TimeSymmetryNaTextView => FindViewById<TextView>(Resource.Id.TimeSymmetryTextView);
        private ProgressBarCanvasView TimeSymmetryCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.TimeSymmetryCanvasView);

        private TextView PriceSymmetryTitleTextView => FindViewById<TextView>(Resource.Id.PriceSymmetryTitleTextView);
        private TextView PriceSymmetryNaTextView => FindViewById<TextView>(Resource.Id.PriceSymmetryTextView);
        private ProgressBarCanvasView PriceSymmetryCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.PriceSymmetryCanvasView);

        private TextView Target3TitleTextView => FindViewById<TextView>(Resource.Id.Target3TitleTextView);
        private TextView Target3TextView => FindViewById<TextView>(Resource.Id.Target3TextView);

        private TextView Target5TitleTextView => FindViewById<TextView>(Resource.Id.Target5TitleTextView);
        private TextView Target5TextView => FindViewById<TextView>(Resource.Id.Target5TextView);

        private TextView Target6TitleTextView => FindViewById<TextView>(Resource.Id.Target6TitleTextView);
        private TextView Target6TextView => FindViewById<TextView>(Resource.Id.Target6TextView);

        private TextView Target7TitleTextView => FindViewById<TextView>(Resource.Id.Target7TitleTextView);
        private TextView Target7TextView => FindViewById<TextView>(Resource.Id.Target7TextView);

        private TextView Target10TitleTextView => FindViewById<TextView>(Resource.Id.Target10TitleTextView);
        private TextView Target10TextView => FindViewById<TextView>(Resource.Id.Target10TextView);

        private TextView Target12TitleTextView => FindViewById<TextView>(Resource.Id.Target12TitleTextView);
        private TextView Target12TextView => FindViewById<TextView>(Resource.Id.Target12TextView);

        private TextView Target16TitleTextView => FindViewById<TextView>(Resource.Id.Target16TitleTextView);
        private TextView Target16TextView => FindViewById<TextView>(Resource.Id.Target16TextView);

        /// <summary>
        /// Same mechanism as the key level group, covering the Fibonacci target rows; it is bound
        /// to IsFibonacciAutochartist.
        /// </summary>
        private Group FibonacciGroup => FindViewById<Group>(Resource.Id.FibonacciGroup);

        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.SymbolNameTextView);

        /// <summary>
        /// Receives TradeViewModel as its data context, so its own bindings run against that view
        /// model rather than this one.
        /// </summary>
        private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(Resource.Id.AutochartistTradeView);

        private TextView SourceTextView => FindViewById<TextView>(Resource.Id.SourceTextView);

        /// <summary>
        /// Bound to ShowCopyrightCommand for both click and enabled state; running it is how
        /// ShowCopyright is expected to change.
        /// </summary>
        private ImageButton ShowCopyrightImageButton => FindViewById<ImageButton>(Resource.Id.ShowCopyrightImageButton);

        /// <summary>
        /// Used by ShowCopyright both for visibility and as the scroll target, so its Top position
        /// decides where the scroll view scrolls to.
        /// </summary>
        private TextView CopyrightTextView => FindViewById<TextView>(Resource.Id.CopyrightTextView);

        /// <summary>
        /// Visible only while AutochartistViewModel is null, the reverse of the scroll view below.
        /// </summary>
        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.SmallProgressBar);

        /// <summary>
        /// Holds the detail content and is hidden until AutochartistViewModel has a value;
        /// ShowCopyright also scrolls this view.
        /// </summary>
        private NestedScrollView NestedScrollView => FindViewById<NestedScrollView>(Resource.Id.NestedScrollView);

        #endregion
    }
}
