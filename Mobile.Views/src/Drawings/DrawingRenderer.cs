/*
 * Holds two renderers for a panel's rendering models. DrawingRenderer draws every drawing through
 * the static shape renderer. For selected drawings only, it then draws a dot at each anchor
 * through the injected dot renderer. AxisAuraRenderer paints translucent bands for each selected
 * drawing, on the price axis and on the time axis, between its lowest and highest anchor
 * coordinates.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;
using Mobile.Views.Drawings.ShapeRenderers;

namespace Mobile.Views.Drawings
{
    /// <summary>Draws a panel's drawings; a selected one shows its anchor points as active dots.</summary>
    public interface IDrawingRenderer
    {
        void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args);
    }

    /// <summary>
    /// The class keeps no state between calls, only the injected renderer and dimensions, so a
    /// single instance can serve every call.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDrawingRenderer))]
    public sealed class DrawingRenderer : IDrawingRenderer
    {
        private readonly IActiveDotRenderer _activeDotRenderer;
        private readonly IChartDimensions _chartDimensions;

        public DrawingRenderer(IActiveDotRenderer activeDotRenderer, IChartDimensions chartDimensions)
        {
            _activeDotRenderer = activeDotRenderer;
            _chartDimensions = chartDimensions;
        }

        public void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args)
        {
            // The selected drawings go last, so their lines and dots lie over the others.
            foreach (var model in renderingModels.OrderBy(m => m.IsSelected))
            {
                // Each drawing is drawn before its own dots. OrderBy is stable, so within the
                // unselected group and within the selected group the input order is kept.
                DrawingShapeRenderer.Render(model.Drawing, args, _chartDimensions.DashSizeCorrection);
                if (!model.IsSelected)
                    continue;
                var color = DrawingShapeRenderer.ToArgb(model.Drawing.Color);
                foreach (var anchor in DrawingAnchors.Get(model.Drawing))
                    _activeDotRenderer.Render(args, args.GetAnchorPixel(anchor), color);
            }
        }
    }

    /// <summary>Marks on the axes the price and time range a selected drawing spans.</summary>
    public interface IAxisAuraRenderer
    {
        void Render(IEnumerable<IRenderingModel> renderingModels, in DrawingsRendererArgs args);
    }

    public sealed class AxisAuraRenderer : IAxisAuraRenderer
    {
        /// <summary>About a fifth of full opacity: the axis labels stay readable through the band.</summary>
        private const byte AuraAlpha = 51;
        private readonly IChartDimensions _chartDimensions;

        public AxisAuraRenderer(IChartDimensions chartDimensions)
        {
            _chartDimensions = chartDimensions;
        }

        public void Render(IEnumerable<IRenderingModel> renderingModels, in DrawingsRendererArgs args)
        {
            // The in parameter is copied to a local because lambdas cannot capture in parameters,
            // and the Select calls below need it.
            var frame = args;
            var canvas = args.PixelCanvas;
            var yAxisLeft = canvas.Width - _chartDimensions.YAxisWidthInDiu.ToPixelsFloat();
            var xAxisTop = canvas.Height - _chartDimensions.XAxisHeightInDiu.ToPixelsFloat();
            foreach (var model in renderingModels.Where(m => m.IsSelected))
            {
                var anchors = DrawingAnchors.Get(model.Drawing);
                var color = DrawingShapeRenderer.ToArgb(model.Drawing.Color);
                // Keeps the drawing's red, green and blue but replaces its alpha, so the band's
                // opacity does not depend on the drawing's own alpha.
                var paint = new PaintKey(Core.Framework.Extension.System.Argb.From(AuraAlpha, color.R, color.G, color.B), 0, FillType.Fill);
                var ys = anchors.Where(a => a.Price.HasValue).Select(a => frame.GetY(a.Price.Value)).ToList();
                // A price band needs at least two priced anchors at different heights. For
                // example, anchors at y 200 and 260 fill the price axis from 200 to 260 out to the
                // canvas edge. A single anchor, or anchors at equal heights, draw nothing.
                if (ys.Count > 1 && ys.Max() > ys.Min())
                    canvas.DrawRect(ViewModels.Chart.Geometry.Bounds.CreateByRectCoordinates(yAxisLeft, ys.Min(), canvas.Width, ys.Max()), paint);
                var xs = anchors.Where(a => a.DateTime.HasValue).Select(a => frame.GetX(a.DateTime.Value)).ToList();
                // The time band likewise runs from the leftmost to the rightmost anchor x, from
                // the top of the time axis down to the canvas bottom.
                if (xs.Count > 1 && xs.Max() > xs.Min())
                    canvas.DrawRect(ViewModels.Chart.Geometry.Bounds.CreateByRectCoordinates(xs.Min(), xAxisTop, xs.Max(), canvas.Height), paint);
            }
        }
    }
}
