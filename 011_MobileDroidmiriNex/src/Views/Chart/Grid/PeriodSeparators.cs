/*
 * Draws vertical separator lines at the time boundaries of a chart frame period across the visible
 * date range. The start and end dates come from the chart's DateTimeTransformationCalculator.
 * Those dates, the data manager's open times, ChartFramePeriod and the user time offset go to
 * PeriodSeparatorCalculationService, which returns the boundary times. Each time is mapped to an x
 * pixel and drawn as a full-height line. A frame that yields more than 5000 times is not drawn.
 * The first such frame is logged in detail, and the per-instance _isDrawingErrorLogged flag keeps
 * that from repeating.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension;
using Core.Framework.Extension.Performance;
using Common.Domain.ChartFrames;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Extensions;
using Math = System.Math;

using Mobile.Droid.miriNex.Services.Cache;

namespace Mobile.Droid.miriNex.Views.Chart.Grid
{
    [Register("mirinex.PeriodSeparators")]
    public sealed class PeriodSeparators : PanelSubView
    {
        private static readonly Core.Framework.Extension.Application.Instrumentation.Log.ILogger _logger =
            Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(nameof(PeriodSeparators));
        /// <summary>
        /// The period whose boundaries become separators. Setting it through the property triggers
        /// a redraw.
        /// </summary>
        private ChartFramePeriod _chartFramePeriod;
        /// <summary>
        /// Once true, this stays true for the life of the view, so the detailed log for an
        /// oversized frame is written at most once per instance.
        /// </summary>
        private bool _isDrawingErrorLogged;
        private Color _stroke;

        public PeriodSeparators(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override bool DrawInFlingMode => false;

        /// <summary>
        /// Drawing is allowed only when a date transformation and a data manager exist and the data
        /// manager holds at least one record. With no records there are no open times to place
        /// separators against.
        /// </summary>
        protected override bool IsDrawAllowed
        {
            get
            {
                var dateTimeTransformation = PanelViewModel?.ChartContext.DateTimeTransformation;
                var uiThreadDataManager = PanelViewModel?.ChartContext.UIThreadDataManager;

                return dateTimeTransformation != null && uiThreadDataManager != null && uiThreadDataManager.RecordCount > 0;
            }
        }

        public ChartFramePeriod ChartFramePeriod
        {
            get => _chartFramePeriod;
            set
            {
                _chartFramePeriod = value;
                Invalidate();
            }
        }

        public Color Stroke
        {
            get => _stroke;
            set
            {
                _stroke = value;
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            using (Core.Framework.Extension.Performance.SystemTrace.Measure())
            {
                var dateTimeTransformation = PanelViewModel?.ChartContext.DateTimeTransformation;
                var dataManager = PanelViewModel?.ChartContext.UIThreadDataManager;

                if (PanelViewModel == null)
                {
                    return;
                }
                var strokePaint = PaintCache.Instance.GetImmutableStrokePaint(Stroke);

                // The calculator converts between the visible window, dates and pixels. It is used
                // for the range bounds, the user time offset and the final pixel positions.
                var dateTimeTransformationCalculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;

                var startDate = dateTimeTransformationCalculator.StartDate(dateTimeTransformation);
                var endDate = dateTimeTransformationCalculator.EndDate(dateTimeTransformation);

                // ToArray materialises the lazy sequence once, so its Length can be checked
                // against the limit. It also keeps the separator calculation from running a second
                // time when the pixels are projected.
                var times = PeriodSeparatorCalculationService.GetPeriodSeparatorTimes(
                        startDate,
                        endDate,
                        dataManager.OpenTime.Select(x=>x.DateTime),
                        ChartFramePeriod,
                        dateTimeTransformationCalculator.UserTimeOffset())
                    .ToArray();
                
                // More than 5000 separators are logged in detail only once per view, and such
                // frames are skipped to avoid blocking the UI thread.
                if (times.Length > 5000 && !_isDrawingErrorLogged) {
                    // The flag is set before logging, so later oversized frames skip this block
                    // and return through the plain length check below.
                    _isDrawingErrorLogged = true;
                    // Logs the range bounds, open-time count, first and last open times, and
                    // offset, so the input that produced the oversized result can be
                    // reconstructed.
                    _logger.Info($"Attempt to draw {times.Length} separators. " +
                                 $"Start date:{startDate}. " +
                                 $"End date:{endDate}. " +
                                 $"Open time count:{dataManager.OpenTime.Count}. " +
                                 $"Open time first:{dataManager.OpenTime.FirstOrDefault().DateTime} " +
                                 $"Open time last:{dataManager.OpenTime.LastOrDefault().DateTime} " +
                                 $"Offset:{dateTimeTransformationCalculator.UserTimeOffset()}");
                    
                    _logger.DevError("Attempt to draw a lot of separators. This operation can block UI thread");
                        
                    return;
                }

                // This covers oversized frames after the first one has been logged: they are
                // skipped silently.
                if (times.Length > 5000)
                {
                    return;
                }

                // This projection is lazy, so each time is converted to a pixel only as the loop
                // below reaches it.
                var pixels = times.Select(time =>
                    dateTimeTransformationCalculator.GetPixelByDateTime(dateTimeTransformation, time));

                foreach (var pixel in pixels)
                {
                    // The x pixel is truncated toward zero, so 120.8 becomes 120 and each
                    // separator lands on a whole column.
                    var pixelX = (int)pixel;
                    
                    canvas.DrawLine(pixelX, 0, pixelX, Height, strokePaint);
                }
            }
        }
    }
}
