/*
 * Paints a ROI curve as a filled gradient area under a solid stroke, coloured by whether the
 * account is live or demo. Setting Rois recomputes the min/max of the percentage values and, once
 * the view has a height, a vertical transformation built from them. OnSizeChanged rebuilds that
 * transformation after layout. OnDraw is sealed, so subclasses add their own drawing through
 * Predraw, which runs before the curve and so sits beneath it.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Common.Domain.Copy.Roi;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    [Register("mirinex.RoiChartCanvasView")]
    public class RoiChartCanvasView : View
    {
        /// <summary>
        /// These values are passed to AddTransparency for the fill's starting colour; the live
        /// value is 20 and the demo value is 30.
        /// </summary>
        private const byte LiveChartOpacity = 20;
        private const byte DemoChartOpacity = 30;

        private readonly Color _demoColor;
        private readonly Android.Graphics.Color _liveColor;

        private bool _isLive;
        private MinMax _roiMinMax;
        private IReadOnlyList<Common.Domain.Copy.Roi.Roi> _rois;
        private IYTransformation _yTransformation;

        public RoiChartCanvasView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _liveColor = this.GetMaterialColor(Resource.Attribute.colorAccentDark);
            _demoColor = this.GetMaterialColor(Resource.Attribute.colorPrimaryAccentDark);
        }

        private Color LineColor => IsLive ? _liveColor : _demoColor;

        protected virtual IYTransformation YTransformation => _yTransformation;

        public IReadOnlyList<Common.Domain.Copy.Roi.Roi> Rois
        {
            get => _rois;
            [UsedImplicitly]
            set
            {
                _rois = value;
                // Order matters here, because the transformation reads the min/max just computed.
                CalculateRoiMinMax();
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

        protected virtual void Predraw(Canvas canvas)
        {
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (canvas is null)
            {
                return;
            }

            // Predraw runs even when there is no curve to draw, so a subclass's grid can appear on
            // its own.
            Predraw(canvas);

            if (Rois is null || Rois.Count == 0 || YTransformation is null)
            {
                return;
            }

            // Points span the full view width and are mapped vertically by YTransformation, which
            // a subclass may replace.
            var points = RoiChartPointCalculator.CreatePoints(YTransformation, Rois, Width, (x, y) => new Core.Framework.Extension.Chart.PointF(x, y));
            
            var opacity = IsLive ? LiveChartOpacity : DemoChartOpacity;
            var startColor = LineColor.AddTransparency(opacity);
            // The fill fades from the tinted line colour to fully transparent, then the opaque
            // stroke is drawn on top of it.
            var endColor = Android.Resource.Color.Transparent.ColorFromResourceId();
            canvas.DrawGradient(points, startColor, endColor);
            canvas.DrawStroke(points, LineColor);
        }

        private void CalculateRoiMinMax()
        {
            // On null or empty input the previous min/max is kept. OnDraw never draws a curve in
            // that state, so the stale range is not used.
            if (Rois == null || Rois.Count == 0)
            {
                return;
            }

            _roiMinMax = Rois
                .Select(roi => roi.RoiValueInPercent)
                .GetMinMax();
        }

        private void CalculateYTransformation()
        {
            // Before the first layout Height is 0, so the transformation is left unset and is
            // built later in OnSizeChanged.
            if (Rois == null || Rois.Count == 0 || Height == 0)
            {
                return;
            }

            _yTransformation = YTransformationFactory.Create(_roiMinMax.Min, _roiMinMax.Max, Height, 2);
        }
        
        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            CalculateYTransformation();
            Invalidate();
        }
    }
}
