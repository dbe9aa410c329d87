/*
 * Draws a memory chart on a custom Android view from four numeric series that arrive through
 * bindable properties. Each setter stores its list, recomputes the min/max ranges in
 * CalculateMinMax and invalidates the view, so OnDraw scales against the latest data. OnDraw draws
 * the tracking-objects and managed-memory series as polylines, the allocations series as vertical
 * lines and the collected series as diamond markers. It then draws three min/mid/max scales at the
 * right edge, the left edge and the centre. The point list and the Path are static, so every
 * instance and call shares them, and each builder's result holds only until the next call to a
 * builder that uses the same object.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Chart;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.TestTools.Memory
{
    [Register("ctrader.MemoryMonitorChartCanvasView")]
    public class MemoryMonitorChartCanvasView : View
    {
        /// <summary>
        /// Text size in sp. The constructor converts it to pixels against the display metrics and
        /// truncates it to int, so all three scale paints get the same size.
        /// </summary>
        private const int InfoTextSize = 10;

        private readonly Paint _allocatedObjectsTextPaint;
        private readonly Color _allocatedObjectsLineColor = Color.Black;

        private readonly Color _collectedObjectsLineColor = Color.Black;

        private readonly Paint _managedMemoryTextPaint;
        private readonly Color _managedMemoryLineColor = Color.Black;

        private readonly Paint _trackingObjectsTextPaint;
        private readonly Color _memoryTrackingObjectsLineColor = Color.Black;

        /// <summary>
        /// Taken from the allocations paint only. All three paints share the same size and the
        /// default typeface, so DrawScale uses these metrics for the text of every scale.
        /// </summary>
        private readonly Paint.FontMetrics _fontMetrics;

        private IReadOnlyList<double> _memoryTrackingObjectsPoints;
        private IReadOnlyList<double> _managedMemoryPoints;
        private IReadOnlyList<double> _allocatedObjectsPoints;
        private IReadOnlyList<double> _collectedObjectsPoints;

        /// <summary>
        /// Shared by every instance and cleared by each CreateStrokePoints call, so the caller must
        /// draw the returned list before building the next one, as OnDraw does.
        /// </summary>
        private static readonly List<Core.Framework.Extension.Chart.PointF> StrokePointsInstance = new List<Core.Framework.Extension.Chart.PointF>();
        /// <summary>
        /// Reused by both CreateCollectedObjectsPath and CreateVerticalLinesPath, and each of them
        /// resets it, so a returned Path is overwritten once the other builder runs.
        /// </summary>
        private static readonly Path PathInstance = new Path();

        
        /// <summary>
        /// Ranges used both to scale the series and to label the scales. Each keeps its default
        /// value until CalculateMinMax sees the matching series.
        /// </summary>
        private MinMax _pointMinMaxForTrackingObjects;
        private MinMax _pointMinMaxForAllocations;
        private MinMax _pointMinMaxForManagedMemory;

        public MemoryMonitorChartCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Right-aligned because the allocations scale sits at the right edge, so its text must
            // extend leftward from messageX.
            _allocatedObjectsTextPaint = new Paint(PaintFlags.AntiAlias)
            {
                Color = _allocatedObjectsLineColor,
                TextSize = (int)TypedValue.ApplyDimension(ComplexUnitType.Sp, InfoTextSize, Resources?.DisplayMetrics),
                TextAlign = Paint.Align.Right
            };
            // Left-aligned because this scale sits at the left edge, with its text running to the
            // right of the tick.
            _trackingObjectsTextPaint = new Paint(PaintFlags.AntiAlias)
            {
                Color = _memoryTrackingObjectsLineColor,
                TextSize = (int)TypedValue.ApplyDimension(ComplexUnitType.Sp, InfoTextSize, Resources?.DisplayMetrics),
                TextAlign = Paint.Align.Left
            };
            _managedMemoryTextPaint = new Paint(PaintFlags.AntiAlias)
            {
                Color = _managedMemoryLineColor,
                TextSize = (int)TypedValue.ApplyDimension(ComplexUnitType.Sp, InfoTextSize, Resources?.DisplayMetrics),
                TextAlign = Paint.Align.Left
            };

            _fontMetrics = _allocatedObjectsTextPaint.GetFontMetrics();
        }

        /// <summary>
        /// Every setter recomputes all three ranges, not only its own, and requests a redraw. Only
        /// the tracking series decides whether OnDraw draws anything at all.
        /// </summary>
        public IReadOnlyList<double> MemoryTrackingObjectsPoints
        {
            get => _memoryTrackingObjectsPoints;
            [JetBrains.Annotations.UsedImplicitly]
            set
            {
                _memoryTrackingObjectsPoints = value;
                CalculateMinMax();
                Invalidate();
            }
        }

        public IReadOnlyList<double> AllocatedObjectsPoints
        {
            get => _allocatedObjectsPoints;
            [JetBrains.Annotations.UsedImplicitly]
            set
            {
                _allocatedObjectsPoints = value;
                CalculateMinMax();
                Invalidate();
            }
        }

        public IReadOnlyList<double> CollectedObjectsPoints
        {
            get => _collectedObjectsPoints;
            [JetBrains.Annotations.UsedImplicitly]
            set
            {
                _collectedObjectsPoints = value;
                CalculateMinMax();
                Invalidate();
            }
        }

        public IReadOnlyList<double> ManagedMemoryUsedPoints
        {
            get => _managedMemoryPoints;
            [JetBrains.Annotations.UsedImplicitly]
            set
            {
                _managedMemoryPoints = value;
                CalculateMinMax();
                Invalidate();
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Nothing is drawn until the tracking series has points, because that series also sets
            // the x spacing of the collected-object markers.
            if (MemoryTrackingObjectsPoints == null || MemoryTrackingObjectsPoints.Count == 0)
                return;


            // A gradient is filled under this polyline, from the line color with
            // AddTransparency(20) down to fully transparent, and the line itself is then stroked
            // over it.
            var stopTrackingObjectsPoints = CreateStrokePoints(MemoryTrackingObjectsPoints, _pointMinMaxForTrackingObjects);
            var startTrackingObjectsPoints = _memoryTrackingObjectsLineColor.AddTransparency(20);
            var endTrackingObjectsPoints = Color.Transparent;

            canvas.DrawGradient(stopTrackingObjectsPoints, startTrackingObjectsPoints, endTrackingObjectsPoints);
            canvas.DrawStroke(stopTrackingObjectsPoints, _memoryTrackingObjectsLineColor);

            var allocationsListPoints = CreateVerticalLinesPath(_allocatedObjectsPoints, _pointMinMaxForAllocations);
            var allocationsColor = _allocatedObjectsLineColor.AddTransparency(70);
            canvas.DrawStroke(allocationsListPoints, allocationsColor);

            // Reuses StrokePointsInstance and so overwrites the tracking points, which are already
            // drawn by this point.
            var managedMemoryStopPointsList = CreateStrokePoints(_managedMemoryPoints, _pointMinMaxForManagedMemory);
            canvas.DrawStroke(managedMemoryStopPointsList, _managedMemoryLineColor);

            // Reuses PathInstance, so the allocations path has to be drawn first, as it is above.
            var collectionPath = CreateCollectedObjectsPath(_collectedObjectsPoints);
            canvas.DrawStroke(collectionPath, _collectedObjectsLineColor);

            // Allocations scale at the right edge. startX is Width and stopX is Width-15, so the
            // ticks run leftward and DrawScale places the labels at Width-20.
            DrawScale(canvas, Width, Width - 15, _pointMinMaxForAllocations, _allocatedObjectsTextPaint);

            DrawScale(canvas, 0, 15, _pointMinMaxForTrackingObjects, _trackingObjectsTextPaint);

            // Managed-memory scale in the centre. With Width 400 the ticks span 200 to 215 and the
            // labels start at 220.
            var startX = Width / 2;
            var stopX = Width / 2 + 15;
            DrawScale(canvas, startX, stopX, _pointMinMaxForManagedMemory, _managedMemoryTextPaint);
        }

        private void DrawScale(Canvas canvas, int startX, int stopX, MinMax minMax, Paint paint)
        {
            // Full line height from ascent to descent, rounded up.
            var messageHeight = (int)System.Math.Ceiling(_fontMetrics.Descent - _fontMetrics.Ascent);
            // Places labels past the end of the tick by a third of its length, in the direction of
            // the tick. Ticks 0 to 15 give 20, and ticks Width to Width-15 give Width-20.
            var messageX = stopX + (stopX - startX) / 3;

            // For a flat series (Delta 0) the top and bottom ticks are skipped, and only the
            // middle label below is drawn.
            if (minMax.Delta != 0)
            {
                var min = ((int)minMax.Min).ToString();
                var max = ((int)minMax.Max).ToString();
                // messageHeight minus the descent is about minus the ascent, so the top of the max
                // text sits near y 0.
                var baseline = (int)(messageHeight - _fontMetrics.Descent);
                
                canvas.DrawLine(startX, 0, stopX, 0, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(paint.Color));
                canvas.DrawText(max, messageX, baseline, paint);

                canvas.DrawLine(startX, Height - 1, stopX, Height - 1, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(paint.Color));
                // The min label uses Height as its baseline, so its descenders fall just below the
                // view.
                canvas.DrawText(min, messageX, Height, paint);
            }

            // The middle tick shows Min plus half of Delta, truncated: Min 100 and Delta 100 give
            // 150. It is drawn only when Delta is 0 or above 10, and is skipped for a value such
            // as 5.
            if (minMax.Delta > 10 || minMax.Delta == 0)
            {
                var message = ((int)(minMax.Min + minMax.Delta / 2)).ToString();
                canvas.DrawLine(startX, Height / 2f, stopX, Height / 2f, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(paint.Color));
                // Centres the text vertically on the middle tick: the baseline goes half a line
                // below the middle and is then lifted by the descent.
                canvas.DrawText(message, messageX, Height / 2 + messageHeight / 2 - _fontMetrics.Descent, paint);
            }
        }

        private List<Core.Framework.Extension.Chart.PointF> CreateStrokePoints(IReadOnlyList<double> data, MinMax minMax)
        {
          // x spreads the indices across Width and y maps the range onto Height, so each series
          // fills the whole chart at its own scale.
          var indexToPixelsTransformation = new IndexToPixelsTransformation(Width, data.Count);
          var yTransformation = YTransformationFactory.Create(minMax.Min, minMax.Max, Height, 2);

          var points = StrokePointsInstance;
          points.Clear();

          for (var i = 0; i < data.Count; ++i)
          {
            var x = indexToPixelsTransformation.GetPixelByIndex(i);
            var y = (float)yTransformation.GetPixelByPrice(data[i]);

            points.Add(new Core.Framework.Extension.Chart.PointF(x, y));
          }

          return points;
        }

        private Path CreateCollectedObjectsPath(IReadOnlyList<double> data)
        {
          // The x spacing uses the count of the tracking series rather than data.Count, so the
          // markers line up with the points of the tracking line. This needs the tracking list to
          // be non-null, which the early return in OnDraw ensures.
          var indexToPixelsTransformation = new IndexToPixelsTransformation(Width, _memoryTrackingObjectsPoints.Count);

          var result = PathInstance;
          result.Reset();

          for (var i = 0; i < data.Count; ++i)
            if (data[i] != 0)
            {
              var x = indexToPixelsTransformation.GetPixelByIndex(i);
              // Markers sit on a fixed row 11 px above the bottom. The four lines below trace a
              // diamond with a half-width of 5 around (x, y).
              var y = Height - 11f;

              result.MoveTo(x - 5, y);
              result.LineTo(x, y + 5);
              result.LineTo(x + 5, y);
              result.LineTo(x, y - 5);
              result.LineTo(x - 5, y);
          }

          return result;
        }

        /// <summary>
        /// A lineHeight of 0, the only value used here, drops each line to the pixel for value 0.
        /// Any other value draws from top down by lineHeight pixels.
        /// </summary>
        private Path CreateVerticalLinesPath(IReadOnlyList<double> data, MinMax pointMinMax, int lineHeight = 0)
        {
            var indexToPixelsTransformation = new IndexToPixelsTransformation(Width, data.Count);
            var yTransformation = YTransformationFactory.Create(pointMinMax.Min, pointMinMax.Max, Height, 2);

            var result = PathInstance;
            result.Reset();

            for (var i = 0; i < data.Count; ++i)
            {
                var x = indexToPixelsTransformation.GetPixelByIndex(i);
                var top = (float)yTransformation.GetPixelByPrice(data[i]);

                result.MoveTo(x, top);
                result.LineTo(x, lineHeight == 0 ? (float)yTransformation.GetPixelByPrice(0) : top + lineHeight);
            }

            return result;
        }

        /// <summary>
        /// The allocations range is computed only once both the allocated and the collected lists
        /// are set. Until then it keeps its previous value.
        /// </summary>
        private void CalculateMinMax()
        {
            if (MemoryTrackingObjectsPoints != null)
                _pointMinMaxForTrackingObjects = MemoryTrackingObjectsPoints.GetMinMax();

            if (AllocatedObjectsPoints != null && CollectedObjectsPoints != null)
                _pointMinMaxForAllocations = AllocatedObjectsPoints.GetMinMax();

            if (ManagedMemoryUsedPoints != null)
                _pointMinMaxForManagedMemory = ManagedMemoryUsedPoints.GetMinMax();
        }
    }
}
