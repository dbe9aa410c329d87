/*
 * Draws one full-width horizontal grid line for each price the panel view model returns from
 * GetHorizontalLines. Each price is turned into a y pixel through the panel's YTransformation, and
 * the line is stroked with a cached paint in StrokeColor.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;

namespace Mobile.Droid.miriNex.Views.Chart.Grid
{
    [Register("mirinex.HorizontalGridLines")]
    public class HorizontalGridLines : PanelSubView
    {
        private Color _strokeColor;

        public HorizontalGridLines(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Returning false means the lines are not redrawn while a fling is running.
        /// </summary>
        protected override bool DrawInFlingMode => false;

        /// <summary>
        /// Drawing needs both the line prices and a YTransformation, because DrawOnCanvas
        /// dereferences both without further checks.
        /// </summary>
        protected override bool IsDrawAllowed =>
            PanelViewModel?.GetHorizontalLines() != null && PanelViewModel?.PanelContext.YTransformation != null;

        public Color StrokeColor
        {
            get => _strokeColor;
            [UsedImplicitly]
            set
            {
                _strokeColor = value;
                // Invalidate schedules a redraw so a new color shows without any other trigger.
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            using (Core.Framework.Extension.Performance.SystemTrace.Measure())
            {
                if (PanelViewModel == null)
                {
                    return;
                }

                var yTransformation = PanelViewModel.PanelContext.YTransformation;
                double[] lines = PanelViewModel.GetHorizontalLines();

                var width = Width;
                var strokePaint = PaintCache.Instance.GetImmutableStrokePaint(StrokeColor);

                foreach (var price in lines)
                {
                    // The price-to-pixel result is narrowed to float because that is what
                    // Canvas.DrawLine takes.
                    var yCoordinate = (float)yTransformation.GetPixelByPrice(price);
                    canvas.DrawLine(0, yCoordinate, width, yCoordinate, strokePaint);
                }
            }
        }
    }
}
