/*
 * Draws vertical grid lines over the full panel height at the bar indices the zoom parameters mark
 * as grid positions. Setting StrokeColor or ZoomParameters triggers a redraw. Drawing is skipped
 * while flinging and when the chart has no viewport. Each index from the viewport's first visible
 * index to MaxVisibleIndex is tested, and matching ones are mapped to x pixels through the chart's
 * date-time transformation.
 */
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Performance;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Grid
{
    [SuppressMessage("ReSharper", "ConvertToAutoProperty")]
    [Register("mirinex.VerticalGridLines")]
    public class VerticalGridLines : PanelSubView
    {
        private Color _strokeColor;
        private IZoomParameters _zoomParameters;

        public VerticalGridLines(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Opts out of drawing during fling; DrawOnCanvas also checks IsInFlingMode itself before
        /// drawing.
        /// </summary>
        protected override bool DrawInFlingMode => false;

        /// <summary>
        /// The null-conditional makes a missing PanelViewModel count as not allowed, the same as a
        /// missing viewport.
        /// </summary>
        protected override bool IsDrawAllowed => PanelViewModel?.ChartContext.ViewPort != null;

        public Color StrokeColor
        {
            get => _strokeColor;
            [UsedImplicitly]
            set
            {
                _strokeColor = value;
                Invalidate();
            }
        }

        public IZoomParameters ZoomParameters
        {
            get => _zoomParameters;
            set
            {
                _zoomParameters = value;
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            // ZoomParameters has no default, so no lines appear until it has been assigned.
            if (ZoomParameters == null || PanelViewModel == null || IsInFlingMode) return;

            using (SystemTrace.Measure())
            {
                var viewPort = PanelViewModel.ChartContext.ViewPort;
                var transformation = PanelViewModel.ChartContext.DateTimeTransformation;
                var calculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;

                // The stroke paint comes from the shared cache, keyed on the current StrokeColor.
                var paint = PaintCache.Instance.GetImmutableStrokePaint(StrokeColor, 1);

                // This spacing is what IsGridIndex tests each index against below.
                var indexDistance = ZoomParameters.GetIndexDistanceForVerticalGridLines(Resources);
                var height = Height;
                var width = Width;
                // The index advances by one on each pass, so every index from the first
                // visible one is tested as a grid index.
                for (var index = viewPort.XCoordinate.Index;
                    index <= viewPort.MaxVisibleIndex;
                    ++index)
                {
                    if (!index.IsGridIndex(indexDistance))
                        continue;
                    var position = (float)calculator.GetPixelByIndex(transformation, index);
                    // This return leaves the whole method, not just this index. For example, with
                    // a width of 300 and a position of 305, no later index is drawn even if it
                    // would map back inside the view.
                    if (position > width)
                        return;
                    // Each line runs from the top (y 0) to the view's current height at the mapped
                    // x.
                    canvas.DrawLine(position, 0f, position, height, paint);
                }
            }
        }
    }
}
