/*
 * Turns the visible trend bars of one chart frame into canvas calls. The factory picks three
 * colors by theme and builds a TrendBarsDrawer for the plot type. Each Draw call then gets a
 * DrawingArgs bundle with the viewport, zoom, data, coordinate transforms and canvas. Draw widens
 * the visible index range by one record on each side, clamps it to the data, and sends close-only
 * plot types to DrawCloses and all others to DrawBars. Both map a record's index to an x pixel and
 * its prices to y pixels through the transforms, so the transforms and the data manager must
 * describe the same record list.
 */
using System;
using Common.Domain.Application.Themes;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.Views.Canvas;

namespace Mobile.Views.TrendBars
{
    /// <summary>Everything a drawer needs to draw the visible bars of one frame.</summary>
    public readonly struct DrawingArgs
    {
        /// <summary>
        /// Draw takes this struct by ref, so its eight fields are not copied on each call, and
        /// because the struct is readonly they cannot be reassigned through that ref.
        /// </summary>
        public DrawingArgs(IViewPort viewPort, IZoomParameters zoomParameters, IUIThreadDataManager dataManager, IDateTimeTransformation dateTimeTransformation,
            IYTransformation yTransformation, bool isInFlingMode, IPixelCanvas canvas, IDateTimeTransformationCalculator dateTimeTransformationCalculator)
        {
            ViewPort = viewPort;
            ZoomParameters = zoomParameters;
            DataManager = dataManager;
            DateTimeTransformation = dateTimeTransformation;
            YTransformation = yTransformation;
            IsInFlingMode = isInFlingMode;
            Canvas = canvas;
            DateTimeTransformationCalculator = dateTimeTransformationCalculator;
        }

        public IViewPort ViewPort { get; }
        public IZoomParameters ZoomParameters { get; }
        public IUIThreadDataManager DataManager { get; }
        public IDateTimeTransformation DateTimeTransformation { get; }
        public IYTransformation YTransformation { get; }
        public bool IsInFlingMode { get; }
        public IPixelCanvas Canvas { get; }
        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }
    }

    /// <summary>Draws the bars in one plot type.</summary>
    public interface ITrendBarsDrawer
    {
        void Draw(ref DrawingArgs args);
    }

    public interface ITrendBarDrawerFactory
    {
        ITrendBarsDrawer Create(ChartPlotType plotType, Theme theme, ChartFramePeriod chartFramePeriod);
    }

    [Export(typeof(ITrendBarDrawerFactory))]
    public sealed class TrendBarDrawerFactory : ITrendBarDrawerFactory
    {
        /// <summary>
        /// Only Theme.Dark gets the first palette; every other theme gets the second. Each palette
        /// holds the colors for rising bars, falling bars and the close line.
        /// </summary>
        public ITrendBarsDrawer Create(ChartPlotType plotType, Theme theme, ChartFramePeriod chartFramePeriod)
        {
            var dark = theme == Theme.Dark;
            var rising = dark ? Argb.From(255, 38, 166, 154) : Argb.From(255, 0, 137, 123);
            var falling = dark ? Argb.From(255, 239, 83, 80) : Argb.From(255, 211, 47, 47);
            var line = dark ? Argb.From(255, 100, 181, 246) : Argb.From(255, 25, 118, 210);
            return new TrendBarsDrawer(plotType, rising, falling, line);
        }
    }

    /// <summary>
    /// Draws candles (body from open to close, wick from high to low), OHLC bars, a close line, close
    /// dots or a filled close area; rising bars in one color, falling ones in the other.
    /// </summary>
    public sealed class TrendBarsDrawer : ITrendBarsDrawer
    {
        private readonly ChartPlotType _plotType;
        private readonly Argb _rising, _falling, _line;

        public TrendBarsDrawer(ChartPlotType plotType, Argb rising, Argb falling, Argb line)
        {
            _plotType = plotType;
            _rising = rising;
            _falling = falling;
            _line = line;
        }

        public void Draw(ref DrawingArgs args)
        {
            var data = args.DataManager;
            // Starting one record before the first visible index and ending one after the last
            // means bars and line segments cut by the frame edge are still drawn. Both ends are
            // clamped to the data: with first visible 0, last visible 50 and 40 records, the range
            // is 0 to 39.
            var from = Math.Max(0, args.ViewPort.XCoordinate.Index - 1);
            var to = Math.Min(data.RecordCount - 1, args.ViewPort.MaxVisibleIndex + 1);
            // With no records, to is -1 and from is 0, so nothing is drawn; the same happens when
            // the viewport lies wholly past the data.
            if (to < from)
                return;
            // Line, Area and Dots need only the closes; Bars and every other plot type go through
            // DrawBars, which draws a candle body for anything that is not Bars.
            switch (_plotType)
            {
                case ChartPlotType.Line:
                case ChartPlotType.Area:
                case ChartPlotType.Dots:
                    DrawCloses(ref args, from, to);
                    break;
                default:
                    DrawBars(ref args, from, to);
                    break;
            }
        }

        private void DrawBars(ref DrawingArgs args, int from, int to)
        {
            var data = args.DataManager;
            // Body or tick reach on each side of the bar's center x, e.g. BarWidth 9 gives 4.5
            // pixels.
            var halfBody = (float)(args.ZoomParameters.BarWidth / 2);
            var wick = (float)args.ZoomParameters.WickWidth;
            for (var i = from; i <= to; i++)
            {
                var x = (float)args.DateTimeTransformationCalculator.GetPixelByIndex(args.DateTimeTransformation, i);
                var open = (float)args.YTransformation.GetPixelByPrice(data.Open[i]);
                var close = (float)args.YTransformation.GetPixelByPrice(data.Close[i]);
                var high = (float)args.YTransformation.GetPixelByPrice(data.High[i]);
                var low = (float)args.YTransformation.GetPixelByPrice(data.Low[i]);
                // A bar whose close equals its open counts as rising.
                var color = data.Close[i] >= data.Open[i] ? _rising : _falling;
                var stroke = new PaintKey(color, wick);
                // The wick is drawn before the body, so a candle's rectangle is painted over the
                // middle of it.
                args.Canvas.DrawLine(x, high, x, low, in stroke);
                if (_plotType == ChartPlotType.Bars)
                {
                    // OHLC bar: the open tick points left from the center and the close tick
                    // points right.
                    args.Canvas.DrawLine(x - halfBody, open, x, open, in stroke);
                    args.Canvas.DrawLine(x, close, x + halfBody, close, in stroke);
                }
                else
                {
                    var fill = new PaintKey(color, wick, FillType.FillAndStroke);
                    // The top is the smaller of the two y pixels, and the bottom is at least one
                    // pixel below it, so a bar with open equal to close still gets a visible body.
                    // For example, open and close both at y 120 give a rectangle from 120 to 121.
                    args.Canvas.DrawRect(Bounds.CreateByRectCoordinates(x - halfBody, Math.Min(open, close), x + halfBody, Math.Max(Math.Max(open, close), Math.Min(open, close) + 1)), in fill);
                }
            }
        }

        private void DrawCloses(ref DrawingArgs args, int from, int to)
        {
            var data = args.DataManager;
            // Index i is stored at i - from. Draw guarantees from <= to, so the array always has
            // at least one point.
            var points = new PointF[to - from + 1];
            for (var i = from; i <= to; i++)
                points[i - from] = new PointF((float)args.DateTimeTransformationCalculator.GetPixelByIndex(args.DateTimeTransformation, i),
                    (float)args.YTransformation.GetPixelByPrice(data.Close[i]));
            // The line stroke is twice the wick width but never under 1 pixel, e.g. wick 0.4 gives
            // 1 and wick 1.5 gives 3.
            var paint = new PaintKey(_line, (float)Math.Max(1, args.ZoomParameters.WickWidth * 2), antiAlias: true);
            if (_plotType == ChartPlotType.Dots)
            {
                var fill = new PaintKey(_line, 1, FillType.Fill, antiAlias: true);
                foreach (var point in points)
                    args.Canvas.DrawCircle(point.X, point.Y, (float)Math.Max(1.5, args.ZoomParameters.BarWidth / 4), in fill);
                return;
            }
            // Area draws this close line too, then its fill after it.
            args.Canvas.DrawPath(points, in paint);
            // A single point bounds no area, so the fill needs at least two closes.
            if (_plotType == ChartPlotType.Area && points.Length > 1)
            {
                // The fill polygon is the close line followed by two points at the canvas height,
                // under the last close and then under the first, which closes the shape back to
                // the start.
                var area = new PointF[points.Length + 2];
                points.CopyTo(area, 0);
                area[^2] = new PointF(points[^1].X, args.Canvas.Height);
                area[^1] = new PointF(points[0].X, args.Canvas.Height);
                // The gradient runs between the line color with alpha 96 and the same color with
                // alpha 0.
                args.Canvas.DrawGradient(area, Argb.From(96, _line.R, _line.G, _line.B), Argb.From(0, _line.R, _line.G, _line.B));
            }
        }
    }
}
