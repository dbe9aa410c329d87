/*
 * Combines the ROI canvas, the X and Y axes and two extremum labels into one bound chart view.
 * Bindings feed ROI data, axis ranges and extremum values from the view model into the child
 * views. A single canvas context is shared by the canvas and both axes: the axes publish their
 * transformations to it, and when it raises Updated, this view hands the context back to every
 * child and repositions the minimum and maximum labels and markers. Axis label positions are
 * passed to the canvas as vertical and horizontal lines. Event handlers are attached while the
 * layout is on the window and removed when it leaves.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Common.Domain.Copy.Roi;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axes;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Extensions;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart
{
    [Register("mirinex.ExtendedRoiChartView")]
    public class ExtendedRoiChartView : BindableConstraintView<ExtendedRoiChartView, IRoiChartWithAxesViewModel>
    {
        /// <summary>
        /// Shared by the canvas view and both axes; the X axis writes its date transformation here,
        /// and this view reads the date and Y transformations from it to place extremums.
        /// </summary>
        private readonly ICanvasContext _canvasContext = new CanvasContext();
        private Roi _roiMaximumExtremum;
        private Roi _roiMinimumExtremum;

        public ExtendedRoiChartView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.view_extended_roi_chart;

        /// <summary>
        /// Bound to MinimumExtremumViewModel.Roi; each assignment repositions the minimum label and
        /// marker, then updates the visibility of the extremum frame.
        /// </summary>
        [UsedImplicitly]
        public Roi RoiMinimumExtremum
        {
            get => _roiMinimumExtremum;
            set
            {
                _roiMinimumExtremum = value;
                UpdateMinimumExtremum();
                UpdateExtremumsVisibility();
            }
        }

        [UsedImplicitly]
        public Roi RoiMaximumExtremum
        {
            get => _roiMaximumExtremum;
            set
            {
                _roiMaximumExtremum = value;
                UpdateMaximumExtremum();
                UpdateExtremumsVisibility();
            }
        }

        /// <summary>
        /// Extremum text, colour and background come from the percentage value through converters.
        /// The Roi values bound at the end drive label placement via the property setters.
        /// </summary>
        protected override void CreateBindings(BindingDescriptionSet<ExtendedRoiChartView, IRoiChartWithAxesViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindProperty(CanvasView, v => v.Rois, vm => vm.Rois)
                .BindProperty(CanvasView, v => v.IsLive, vm => vm.IsLive)
                .BindProperty(XAxis, v => v.MinMax, vm => vm.AxisXViewModel.MinMax)
                .BindProperty(YAxis, v => v.FormatText, vm => vm.AxisYViewModel.FormatText)
                .BindProperty(YAxis, v => v.MinMax, vm => vm.AxisYViewModel.MinMax)
                .BindText(MinimumExtremumTextView, vm => vm.MinimumExtremumViewModel.Value, RoiValueInPercentToFormattedStringConverter.Instance)
                .BindTextColor(MinimumExtremumTextView, vm => vm.MinimumExtremumViewModel.Value, new RoiValueInPercentToColorConverter(MinimumExtremumTextView))
                .BindBackgroundResourceId(MinimumExtremumTextView, vm => vm.MinimumExtremumViewModel.Value, RoiValueInPercentToBackgroundDrawableConverter.Instance)
                .BindText(MaximumExtremumTextView, vm => vm.MaximumExtremumViewModel.Value, RoiValueInPercentToFormattedStringConverter.Instance)
                .BindTextColor(MaximumExtremumTextView, vm => vm.MaximumExtremumViewModel.Value, new RoiValueInPercentToColorConverter(MaximumExtremumTextView))
                .BindBackgroundResourceId(MaximumExtremumTextView, vm => vm.MaximumExtremumViewModel.Value, RoiValueInPercentToBackgroundDrawableConverter.Instance)
                .BindProperty(this, v => v.RoiMinimumExtremum, vm => vm.MinimumExtremumViewModel.Roi)
                .BindProperty(this, v => v.RoiMaximumExtremum, vm => vm.MaximumExtremumViewModel.Roi);
        }

        /// <summary>
        /// The extremum frame is shown when at least one extremum is not default and is collapsed
        /// (Gone) when both are default; it returns early while the frame is not found.
        /// </summary>
        private void UpdateExtremumsVisibility()
        {
            var extremumFrameLayout = ExtremumFrameLayout;
            if (extremumFrameLayout is null)
            {
                return;
            }

            var isVisible = !RoiMaximumExtremum.IsDefault() || !RoiMinimumExtremum.IsDefault();
            extremumFrameLayout.Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
            extremumFrameLayout.Invalidate();
            Invalidate();
        }

        /// <summary>
        /// Skips while the extremum is default, views are missing or the label has not been
        /// measured yet, since placement needs the label size. The LayoutChange handler reruns it
        /// after layout.
        /// </summary>
        private void UpdateMinimumExtremum()
        {
            var canvasView = CanvasView;
            var minimumExtremumTextView = MinimumExtremumTextView;
            if (RoiMinimumExtremum.IsDefault() || canvasView is null || minimumExtremumTextView is null ||
                minimumExtremumTextView.Height == 0 || minimumExtremumTextView.Width == 0)
            {
                return;
            }

            var dateTimeTransformation = _canvasContext.DateTimeTransformation;
            var yTransformation = _canvasContext.YTransformation;
            // Both transformations must already be in the shared context; until the axes publish
            // them, nothing is placed.
            if (dateTimeTransformation is null || yTransformation is null)
            {
                return;
            }

            // The date maps to an X pixel and the percentage value to a Y pixel, giving the point
            // of the extremum on the canvas.
            var xPixel = dateTimeTransformation.GetPixelByDateTime(RoiMinimumExtremum.DateTime);
            var yPixel = yTransformation.GetPixelByPrice(RoiMinimumExtremum.RoiValueInPercent);
            var labelPosition = ExtremumLabelPositionCalculator.CalculateLabelPositionForMinimumExtremum(
                xPixel,
                yPixel,
                minimumExtremumTextView.Width,
                minimumExtremumTextView.Height,
                canvasView.Height,
                canvasView.Width,
                4d.ToPixels(),
                2d.ToPixels());

            // The label and the canvas marker are both set from the same pixel point.
            SetLabelPosition(minimumExtremumTextView, labelPosition.X, labelPosition.Y);
            canvasView.SetMinimumExtremum(xPixel, yPixel);
        }

        /// <summary>
        /// Same flow as the minimum case, using the maximum extremum, its label and the maximum
        /// placement calculation.
        /// </summary>
        private void UpdateMaximumExtremum()
        {
            var canvasView = CanvasView;
            var maximumExtremumTextView = MaximumExtremumTextView;
            if (RoiMaximumExtremum.IsDefault() || canvasView is null || maximumExtremumTextView is null ||
                maximumExtremumTextView.Height == 0 || maximumExtremumTextView.Width == 0)
            {
                return;
            }

            var dateTimeTransformation = _canvasContext.DateTimeTransformation;
            var yTransformation = _canvasContext.YTransformation;
            if (dateTimeTransformation is null || yTransformation is null)
            {
                return;
            }

            var xPixel = dateTimeTransformation.GetPixelByDateTime(RoiMaximumExtremum.DateTime);
            var yPixel = yTransformation.GetPixelByPrice(RoiMaximumExtremum.RoiValueInPercent);
            var labelPosition = ExtremumLabelPositionCalculator.CalculateLabelPositionForMaximumExtremum(
                xPixel,
                yPixel,
                maximumExtremumTextView.Height,
                maximumExtremumTextView.Width,
                canvasView.Height,
                canvasView.Width,
                4d.ToPixels(),
                2d.ToPixels());

            SetLabelPosition(maximumExtremumTextView, labelPosition.X, labelPosition.Y);
            canvasView.SetMaximumExtremum(xPixel, yPixel);
        }

        /// <summary>
        /// Translation moves the label relative to its laid-out position without requesting a new
        /// layout.
        /// </summary>
        private static void SetLabelPosition(View view, float x, float y)
        {
            view.TranslationX = x;
            view.TranslationY = y;
        }

        /// <summary>
        /// Syncs the children with the context once before subscribing, so a context that already
        /// holds transformations is applied immediately.
        /// </summary>
        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            OnCanvasUpdated();
            _canvasContext.Updated += OnCanvasUpdated;
            XAxis.LabelPositionsChanged += OnXAxisLabelPositionsChanged;
            YAxis.LabelPositionsChanged += OnYAxisLabelPositionsChanged;
            MinimumExtremumTextView.LayoutChange += OnExtremumLayoutChanged;
            MaximumExtremumTextView.LayoutChange += OnExtremumLayoutChanged;
            MinimumExtremumTextView.TextChanged += OnExtremumTextChanged;
            MaximumExtremumTextView.TextChanged += OnExtremumTextChanged;
        }

        /// <summary>
        /// Changed text can change the label's size, so placement is redone.
        /// </summary>
        private void OnExtremumTextChanged(object? sender, TextChangedEventArgs e)
        {
            UpdateExtremums();
        }

        private void OnExtremumLayoutChanged(object? sender, LayoutChangeEventArgs e)
        {
            UpdateExtremums();
        }

        /// <summary>
        /// Returns while any child view is not found. Otherwise it passes the same context to all
        /// three children on every update, then repositions both extremums.
        /// </summary>
        private void OnCanvasUpdated()
        {
            var canvasView = CanvasView;
            var xAxis = XAxis;
            var yAxis = YAxis;
            if (canvasView is null || xAxis is null || yAxis is null)
            {
                return;
            }

            canvasView.SetCanvasContext(_canvasContext);
            xAxis.SetCanvasContext(_canvasContext);
            yAxis.SetCanvasContext(_canvasContext);
            UpdateExtremums();
        }

        /// <summary>
        /// Visibility is updated last, after both labels have been placed.
        /// </summary>
        private void UpdateExtremums()
        {
            UpdateMinimumExtremum();
            UpdateMaximumExtremum();
            UpdateExtremumsVisibility();
        }

        /// <summary>
        /// X label centres become the canvas's vertical lines.
        /// </summary>
        private void OnXAxisLabelPositionsChanged()
        {
            CanvasView.SetVerticalLines(XAxis.LabelPositions);
        }

        /// <summary>
        /// Y label positions become the canvas's horizontal lines.
        /// </summary>
        private void OnYAxisLabelPositionsChanged()
        {
            CanvasView.SetHorizontalLines(YAxis.LabelPositions);
        }

        /// <summary>
        /// Removes every handler added on attach, before the base detach runs.
        /// </summary>
        protected override void OnLayoutDetachedFromWindow()
        {
            _canvasContext.Updated -= OnCanvasUpdated;
            XAxis.LabelPositionsChanged -= OnXAxisLabelPositionsChanged;
            YAxis.LabelPositionsChanged -= OnYAxisLabelPositionsChanged;
            MinimumExtremumTextView.LayoutChange -= OnExtremumLayoutChanged;
            MaximumExtremumTextView.LayoutChange -= OnExtremumLayoutChanged;
            MinimumExtremumTextView.TextChanged -= OnExtremumTextChanged;
            MaximumExtremumTextView.TextChanged -= OnExtremumTextChanged;
            base.OnLayoutDetachedFromWindow();
        }

        /// <summary>
        /// Each child is looked up by id on every access and can be null before the layout is
        /// inflated, so the update methods check for null first.
        /// </summary>
        private ExtendedRoiChartCanvasView CanvasView => FindViewById<ExtendedRoiChartCanvasView>(Resource.Id.extendedRoiChartCanvasView);
        private RoiChartXAxis XAxis => FindViewById<RoiChartXAxis>(Resource.Id.roiChartXAxis);
        private RoiChartYAxis YAxis => FindViewById<RoiChartYAxis>(Resource.Id.roiChartYAxis);
        private FrameLayout ExtremumFrameLayout => FindViewById<FrameLayout>(Resource.Id.extendedRoiChartExtremumFrameLayout);
        private TextView MinimumExtremumTextView => FindViewById<TextView>(Resource.Id.extendedRoiChartMinimumExtremumTextView);
        private TextView MaximumExtremumTextView => FindViewById<TextView>(Resource.Id.extendedRoiChartMaximumExtremumTextView);
    }
}
