using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Ellipse;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Geometry;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Canvas;

namespace Mobile.Views.Drawings
{
    /// <summary>The sizes of the chart's axes and of the anchor labels drawn on them, in device independent units.</summary>
    public interface IChartDimensions
    {
        float XAxisHeightInDiu { get; }
        float YAxisWidthInDiu { get; }
        float AnchorVerticalPaddingInDiu { get; }
        float AnchorHorizontalPaddingInDiu { get; }
        float AnchorCornerRadiusInDiu { get; }
        float AnchorTopOffsetInDiu { get; }
        float AnchorLeftOffsetInDiu { get; }
        float AnchorTextSize { get; }
        /// <summary>Pixels of dash per step of a drawing's line dash setting.</summary>
        int DashSizeCorrection { get; }
    }

    /// <summary>One frame of a drawings layer: its panel (price and time mapping), colours and canvas.</summary>
    public readonly struct DrawingsRendererArgs
    {
        public DrawingsRendererArgs(IPanelContext panelContext, IChartColorConfiguration colorConfiguration, IPixelCanvas pixelCanvas, object nativeCanvas)
        {
            PanelContext = panelContext;
            ColorConfiguration = colorConfiguration;
            PixelCanvas = pixelCanvas;
            NativeCanvas = nativeCanvas;
        }

        public IPanelContext PanelContext { get; }
        public IChartColorConfiguration ColorConfiguration { get; }
        public IPixelCanvas PixelCanvas { get; }
        /// <summary>The platform's own canvas, for renderers that draw with it directly.</summary>
        public object NativeCanvas { get; }

        public float GetX(DateTime dateTime)
        {
            var chart = PanelContext.ChartContext;
            return (float)chart.DateTimeTransformationCalculator.GetPixelByDateTime(chart.DateTimeTransformation, dateTime);
        }

        public float GetY(double price) => (float)PanelContext.YTransformation.GetPixelByPrice(price);

        /// <summary>The pixel of a placed point; null while either coordinate is unset.</summary>
        public PixelCoordinates? GetPixel(IPoint point) =>
            point?.Price is double price && point.DateTime is DateTime time ? new PixelCoordinates(GetX(time), GetY(price)) : null;

        /// <summary>The pixel of an anchor; a coordinate the anchor lacks (a horizontal or vertical line) is the canvas' middle.</summary>
        public PixelCoordinates GetAnchorPixel(IPoint anchor) =>
            new(anchor.DateTime is DateTime time ? GetX(time) : PixelCanvas.Width / 2, anchor.Price is double price ? GetY(price) : PixelCanvas.Height / 2);
    }
}
