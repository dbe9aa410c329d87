/*
 * Combines a chart canvas, an X axis, a Y axis and a legend into one bindable layout. Bindings
 * push the view model's equities, live flag, axis ranges and label format into the child views.
 * They also show the chart only when it is visible and show a no-data message when data is
 * unavailable. While the view is attached, each axis's label positions are forwarded to the canvas
 * as grid line positions, so the grid follows the labels the axes drew. The live flag tints the
 * legend icons with the same colors and opacities the canvas uses.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.BrokerConfiguration;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axes;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.EquityChart
{
    [Register("ctrader.EquityChartView")]
    public class EquityChartView : BindableConstraintView<EquityChartView, IEquityChartWithAxesViewModel>
    {
        private readonly Color _demoColor;

        private readonly Color _liveColor;
        private bool _isLive;

        public EquityChartView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            _liveColor = this.GetMaterialColor(Resource.Attribute.ctrader_color_positive);
            _demoColor = this.GetMaterialColor(Resource.Attribute.ctrader_color_accent);
        }

        private Color EquityColor => IsLive ? _liveColor : _demoColor;

        /// <summary>
        /// The setter invalidates this view and retints both legend icons. The min/max icon uses
        /// the canvas's opacity constants, so it matches the drawn band.
        /// </summary>
        [UsedImplicitly]
        public bool IsLive
        {
            get => _isLive;
            set
            {
                _isLive = value;

                Invalidate();

                EquityIcon.SetTint(EquityColor.AsArgb());
                MinMaxEquityIcon.SetTint(EquityColor.AddTransparency(_isLive ? EquityChartCanvasView.LiveChartOpacity : EquityChartCanvasView.DemoChartOpacity).AsArgb());
            }
        }

        protected override int LayoutId => Resource.Layout.copy_equity_chart_view;

        protected override void CreateBindings(BindingDescriptionSet<EquityChartView, IEquityChartWithAxesViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // IsLive is bound twice: the canvas needs it for drawing, and this view needs it for
            // the legend tints. The axes receive only ranges and format; their label positions
            // come back through events.
            bindingSet.BindProperty(CanvasView, v => v.Equities, vm => vm.Equities)
                      .BindProperty(CanvasView, v => v.IsLive, vm => vm.IsLive)
                      .BindProperty(this, v => v.IsLive, vm => vm.IsLive)
                      .BindProperty(XAxis, v => v.MinMax, vm => vm.AxisXViewModel.MinMax)
                      .BindProperty(YAxis, v => v.FormatText, vm => vm.AxisYViewModel.FormatText)
                      .BindProperty(YAxis, v => v.MinMax, vm => vm.AxisYViewModel.MinMax)
                      .BindVisibility(XAxis, vm => vm.IsChartVisible)
                      .BindVisibility(YAxis, vm => vm.IsChartVisible)
                      .BindVisibility(CanvasView, vm => vm.IsChartVisible)
                      .BindInvertedVisibility(NoHistoricalDataTextView, vm => vm.IsDataAvailable);
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();
            // These handlers are added on attach and removed on detach, so the axes hold no
            // handler referencing this view once it leaves the window.
            XAxis.LabelPositionsChanged += OnXAxisLabelPositionsChanged;
            YAxis.LabelPositionsChanged += OnYAxisLabelPositionsChanged;
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            // Handlers are removed before the base detach runs, so no event reaches this view
            // while it is being torn down.
            XAxis.LabelPositionsChanged -= OnXAxisLabelPositionsChanged;
            YAxis.LabelPositionsChanged -= OnYAxisLabelPositionsChanged;
            base.OnLayoutDetachedFromWindow();
        }

        private void OnXAxisLabelPositionsChanged()
        {
            // The axis's own array is passed on as is; the canvas keeps this reference and
            // redraws.
            CanvasView.SetVerticalLines(XAxis.LabelPositions);
        }

        private void OnYAxisLabelPositionsChanged()
        {
            CanvasView.SetHorizontalLines(YAxis.LabelPositions);
        }

        protected override void Localize()
        {
            base.Localize();

            BalanceTextView.Text = MobileStrings.Balance;
            EquityTextView.Text = MobileStrings.Equity;
            MinMaxEquityTextView.Text = MobileStrings.MinMaxEquity;
            NoHistoricalDataTextView.Text = MobileStrings.NoHistoricalData;
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            // Only the equity icon is tinted here. The min/max icon gets its tint only through the
            // IsLive setter.
            EquityIcon.SetTint(EquityColor.AsArgb());
        }

        /// <summary>
        /// Each child accessor calls FindViewById on every access; nothing is cached, so these are
        /// valid only once the layout is inflated.
        /// </summary>
        private EquityChartCanvasView CanvasView => FindViewById<EquityChartCanvasView>(Resource.Id.chart_canvas);

        private RoiChartXAxis XAxis => FindViewById<RoiChartXAxis>(Resource.Id.x_axis);

        private EquityChartYAxis YAxis => FindViewById<EquityChartYAxis>(Resource.Id.y_axis);

        private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.copyTrader_report_balance);

        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.copyTrader_report_title2);

        private TextView MinMaxEquityTextView => FindViewById<TextView>(Resource.Id.copyTrader_report_title3);

        private TextView NoHistoricalDataTextView => FindViewById<TextView>(Resource.Id.copyReport_NoHistoricalDataTextView);

        private ImageView EquityIcon => FindViewById<ImageView>(Resource.Id.copyTrader_report_icon2);

        private ImageView MinMaxEquityIcon => FindViewById<ImageView>(Resource.Id.copyTrader_report_icon3);
    }
}
