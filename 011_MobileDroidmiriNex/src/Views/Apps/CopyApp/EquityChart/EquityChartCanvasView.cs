/*
 * Draws an equity chart on a custom Android view: a shaded band between each entry's minimum and
 * maximum equity, with equity and balance lines stroked on top, over an optional grid. Setting
 * Equities recomputes a rounded value range and a value-to-pixel transformation, then requests a
 * redraw. Size changes rebuild the transformation because it depends on Height. Grid positions
 * come from outside through SetVerticalLines and SetHorizontalLines. The live flag picks both the
 * line color and the band opacity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Chart;
using JetBrains.Annotations;
using Common.Domain.Copy.Equity;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.EquityChart
{
    [Register("ctrader.EquityChartCanvasView")]
    public sealed class EquityChartCanvasView : View
    {
        /// <summary>
        /// These opacities are passed to AddTransparency for the min/max band, and EquityChartView
        /// reuses them so its legend icon matches the band.
        /// </summary>
        public const byte LiveChartOpacity = 20;
        public const byte DemoChartOpacity = 30;

        private readonly Color _balanceColor;
        private readonly Color _demoColor;
        private readonly Color _liveColor;

        /// <summary>
        /// Kept together with _equityMinMax and YTransformation by the Equities setter; a null or
        /// empty list leaves the previous range in place, and OnDraw skips drawing for it.
        /// </summary>
        private IReadOnlyList<Equity> _equities;
        private MinMax _equityMinMax;

        private ICollection<double> _horizontalLines = Array.Empty<double>();
        private bool _isLive;
        private ICollection<float> _verticalLines = Array.Empty<float>();

        public EquityChartCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _liveColor = this.GetMaterialColor(Resource.Attribute.ctrader_color_positive);
            _demoColor = this.GetMaterialColor(Resource.Attribute.ctrader_color_accent);
            _balanceColor = this.GetColorById(Resource.Color.balanceColor);
        }

        private Color LineColor => IsLive ? _liveColor : _demoColor;

        private IYTransformation YTransformation { get; set; }

        public IReadOnlyList<Equity> Equities
        {
            get => _equities;

            [UsedImplicitly]
            set
            {
                _equities = value;
                // The range must be computed before the transformation, because
                // CalculateYTransformation reads _equityMinMax. If this runs before layout, Height
                // is 0, no transformation is built, and OnSizeChanged builds it later.
                CalculateEquityMinMax();
                CalculateYTransformation();
                Invalidate();
            }
        }

        public bool IsLive
        {
            get => _isLive;

            [UsedImplicitly]
            set
            {
                _isLive = value;
                Invalidate();
            }
        }

        public void SetVerticalLines(ICollection<float> verticalLines)
        {
            _verticalLines = verticalLines;
            Invalidate();
        }

        public void SetHorizontalLines(ICollection<double> horizontalLines)
        {
            _horizontalLines = horizontalLines;
            Invalidate();
        }

        private void Predraw(Canvas canvas)
        {
            // Both lists must be non-empty: DrawGrid calls First() on the horizontal list, which
            // would throw on an empty collection.
            if (_verticalLines.Count > 0 && _horizontalLines.Count > 0)
            {
                DrawGrid(canvas);
            }
        }

        private void DrawGrid(Canvas canvas)
        {
            Paint gridPaint = PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(this.GetMaterialColor(Resource.Attribute.ctrader_ace_line_color));

            foreach (double y in _horizontalLines)
            {
                canvas.DrawLine(0, (float)y, Width, (float)y, gridPaint);
            }

            // Vertical lines start at the first horizontal position rather than at the top of the
            // view. With positions from EquityChartYAxis, that is the topmost label line (half a
            // label height down), so no vertical line runs above the grid.
            double y0 = _horizontalLines.First();

            foreach (float x in _verticalLines)
            {
                canvas.DrawLine(x, (float)y0, x, Height, gridPaint);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (canvas == null)
                return;

            // The grid is drawn before the data check, so an empty chart still shows its grid.
            Predraw(canvas);

            // YTransformation stays null until a non-empty list and a non-zero height have both
            // been seen.
            if (Equities == null || Equities.Count == 0 || YTransformation == null)
                return;

            // All four series use the same transformation and width, so their arrays line up point
            // for point and the band edges align with the lines.
            PointF[] equityPoints = EquityChartPointCalculator.CreatePoints<PointF>(YTransformation, Equities, Width, equity => equity.EquityValue,
                                                                                    (x, y) => new PointF(x, y));
            PointF[] balancePoints = EquityChartPointCalculator.CreatePoints<PointF>(YTransformation, Equities, Width, equity => equity.Balance, (x, y) => new PointF(x, y));
            PointF[] maxPoints = EquityChartPointCalculator.CreatePoints<PointF>(YTransformation, Equities, Width, equity => equity.MaxEquity, (x, y) => new PointF(x, y));
            PointF[] minPoints = EquityChartPointCalculator.CreatePoints<PointF>(YTransformation, Equities, Width, equity => equity.MinEquity, (x, y) => new PointF(x, y));

            byte chartOpacity = IsLive ? LiveChartOpacity : DemoChartOpacity;
            Color color = LineColor.AddTransparency(chartOpacity);
            // Using the same start and end color gives the band a flat, uniform fill.
            Color toColor = color;
            canvas.DrawGradient(minPoints, maxPoints, color, toColor);

            // Draw order sets layering: the band is at the back, equity is over it, and balance is
            // on top.
            canvas.DrawStroke(equityPoints, LineColor);
            canvas.DrawStroke(balancePoints, _balanceColor);
        }

        private void CalculateEquityMinMax()
        {
            if (Equities == null || Equities.Count == 0)
                return;

            // The rounded range, not the raw extremes, sets the scale, so the plotted lines sit
            // inside the rounded bounds.
            MinMax<Equity> equityMinMax = Equities.GetMinMaxByAllValues();
            _equityMinMax = equityMinMax.GetRoundedEquityMinMax();
        }

        private void CalculateYTransformation()
        {
            if (Equities == null || Equities.Count == 0 || Height == 0)
                return;

            YTransformation = YTransformationFactory.Create(_equityMinMax.Min, _equityMinMax.Max, Height, 2);
        }

        /// <summary>
        /// Height is only known after layout, so the transformation is rebuilt here and a redraw is
        /// requested.
        /// </summary>
        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            CalculateYTransformation();
            Invalidate();
        }
    }
}
