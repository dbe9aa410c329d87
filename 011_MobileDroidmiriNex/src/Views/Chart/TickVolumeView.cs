/*
 * Draws a tick-volume histogram as one vertical line per visible record, rising from the bottom of
 * the view to a height scaled from that record's volume. The overrides of the PanelSubView base
 * report when the data is ready and allow drawing during flings. X positions come from the chart's
 * date-time transformation, and y positions from a VolumeTransformation built for the visible
 * range.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Core.Framework.Extension.Performance;
using Mobile.AlgoModel.DataManager;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Panels.MainPanel;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Exposes the class to Android under this Java name, which layouts can use to inflate it.
    /// </summary>
    [Register("ctrader.TickVolumeView")]
    public class TickVolumeView : PanelSubView
    {
        #region Fields

        private Color _stroke;

        #endregion


        #region .ctor

        public TickVolumeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        #endregion


        #region Properties

        protected override bool DrawInFlingMode => true;

        /// <summary>
        /// Reports drawing as possible only when the transformation, the viewport and at least one
        /// record exist, which the loop in DrawOnCanvas relies on.
        /// </summary>
        protected override bool IsDrawAllowed
        {
            get
            {
                var dateTimeTransformation = PanelViewModel?.ChartContext.DateTimeTransformation;
                var uiDataManager = PanelViewModel?.ChartContext.UIThreadDataManager;
                var viewPort = PanelViewModel?.ChartContext.ViewPort;

                return dateTimeTransformation != null &&
                       uiDataManager != null && uiDataManager.RecordCount > 0 &&
                       viewPort != null;
            }
        }

        public Color Stroke
        {
            get => _stroke;
            // Changing the colour invalidates the view so it is redrawn with the new paint.
            [UsedImplicitly] set
            {
                _stroke = value;

                Invalidate();
            }
        }

        #endregion


        #region Public Methods

        protected override void DrawOnCanvas(Canvas canvas)
        {
            using (SystemTrace.Measure())
            {
                if (PanelViewModel is null) return;

                var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
                var dateTimeTransformationCalculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;
                var uiDataManager = PanelViewModel.ChartContext.UIThreadDataManager;
                var viewPort = PanelViewModel.ChartContext.ViewPort;
                var strokePaint = PaintCache.Instance.GetImmutableStrokePaint(Stroke);

                // The viewport may reach past the data: with MaxVisibleIndex 120 and 100 records,
                // drawing stops at index 99.
                var to = Math.Min(viewPort.MaxVisibleIndex, uiDataManager.RecordCount - 1);
                var from = viewPort.XCoordinate.Index;
                var height = Height;
                // The scaling is built only from the visible range and the current height.
                var volumeTransformation = new VolumeTransformation(uiDataManager.TickVolume, @from, to, height);

                for (var i = from; i <= to; i++)
                {
                    var x = (float) dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, i);
                    var volume = uiDataManager.TickVolume[i];
                    var localY = (float) volumeTransformation.GetVerticalOffsetFromBottom(volume);

                    // Each line runs from the scaled offset down to the bottom edge at Height.
                    canvas.DrawLine(x, localY, x, height, strokePaint);
                }
            }
        }

        #endregion
    }
}
