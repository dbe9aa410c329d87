/*
 * Checks the drawings layer without a device. The controller from DrawingsControllerFactory hands
 * filtered rendering models from a repository to Layer and asks it for redraws, and
 * DrawingRenderer then draws those models onto Canvas, which keeps the lines it is given. Panel
 * gives a fixed price-to-pixel mapping, so prices become exact y values: 1.5 is y = 50 and 1.0 is
 * y = 100. The last test checks the drawing placement setting on its own, with settings held in
 * memory.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Geometry;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Drawings.Selection;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Geometry;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.DataManager;
using Mobile.Droid.miriNex.Infrastructure.Chart;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Settings;
using Mobile.Views.Canvas;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.ShapeRenderers;
using Xunit;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace App.Tests.Chart
{
    public class DrawingsLayerTests
    {
        /// <summary>
        /// Only Items and Remove work here, and the methods that create drawings throw.
        /// DrawingToolsTests also uses it to hold the drawings it picks.
        /// </summary>
        internal sealed class Repository : IMainThreadDrawingRepository
        {
            public readonly RepositoryItemsCollection<IMainThreadDrawing> Drawings = new();
            public IRepositoryItems<IMainThreadDrawing> Items => Drawings;
            public void Remove(IMainThreadDrawing drawing) => Drawings.Remove(drawing);
            public void AddDrawing(string symbolName, DrawingType drawingType, bool addedFromChart) => throw new NotSupportedException();
            public void DuplicateDrawing(string symbolName, string originalDrawingId) => throw new NotSupportedException();
            public void CreateDrawingFromPrototype(string prototypeDrawingId) => throw new NotSupportedException();
            public void DeleteDrawingPrototypes() => throw new NotSupportedException();
        }

        private sealed class Layer : IDrawingsView, IViewWithSize, IActiveDotRenderer, IChartDimensions
        {
            /// <summary>
            /// The models the controller handed over, and null once the controller is disposed.
            /// </summary>
            public IRepositoryItems<IRenderingModel> Models;
            /// <summary>
            /// Counts redraw requests, so a test can check how many a change caused.
            /// </summary>
            public int Redraws;
            /// <summary>
            /// The anchor dots' points, in the order the renderer drew them.
            /// </summary>
            public readonly List<PixelCoordinates> Dots = new();
            public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels) => Models = renderingModels;
            public void RequestRedraw() => Redraws++;
            public int Width => 400;
            public int Height => 200;
            public event Action SizeChanged { add { } remove { } }
            /// <summary>
            /// Records each dot's point instead of drawing it.
            /// </summary>
            public void Render(in DrawingsRendererArgs drawingArgs, PixelCoordinates point, Argb argb) => Dots.Add(point);
            public float XAxisHeightInDiu => 20;
            public float YAxisWidthInDiu => 50;
            public float AnchorVerticalPaddingInDiu => 3;
            public float AnchorHorizontalPaddingInDiu => 2;
            public float AnchorCornerRadiusInDiu => 5;
            public float AnchorTopOffsetInDiu => 1;
            public float AnchorLeftOffsetInDiu => 4;
            public float AnchorTextSize => 10;
            /// <summary>
            /// Fixed axis and anchor sizes, so every render gets the same layout.
            /// </summary>
            public int DashSizeCorrection => 4;
        }

        private sealed class Canvas : IPixelCanvas
        {
            /// <summary>
            /// Only lines are recorded and the other draw calls do nothing, so the tests check
            /// lines alone.
            /// </summary>
            public readonly List<(float, float, float, float)> Lines = new();
            public float Width => 400;
            public float Height => 200;
            public void DrawLine(float x0, float y0, float x1, float y1, in PaintKey paintKey) => Lines.Add((x0, y0, x1, y1));
            public void DrawPath(PointF[] points, in PaintKey paintKey) { }
            public void DrawClosedPath(PointF[] points, in PaintKey paintKey) { }
            public void DrawMultiPath(IReadOnlyCollection<PointF[]> pointsCollection, in PaintKey paintKey) { }
            public void DrawCircle(float x, float y, float radius, in PaintKey paintKey) { }
            public void DrawComplexPath(IReadOnlyCollection<ISegment<PixelCoordinates>> segments, in PaintKey paintKey) { }
            public void DrawArcs(IReadOnlyCollection<ArcSegment> segments, in PaintKey paintKey) { }
            public void DrawText(string text, float x, float y, in PaintKey paintKey) { }
            public void DrawTextMultiline(string text, Bounds bounds, in PaintKey paintKey) { }
            public Bounds GetMaxTextBounds(string text, in PaintKey paintKey) => Bounds.Empty;
            public void DrawRoundRect(in Bounds bounds, float cornerRadius, in PaintKey paintKey) { }
            public void DrawRect(in Bounds bounds, in PaintKey paintKey) { }
            public void FillBetweenArcs(float x, float y, float innerRadius, float radius, bool positive, in PaintKey paintKey) { }
            public void DrawGradient(PointF[] points, Argb gradientStartArgb, Argb gradientStopArgb) { }
            /// <summary>
            /// Covers the same 400 x 200 as the layer.
            /// </summary>
            public Bounds GetBounds() => Bounds.CreateByRectCoordinates(0, 0, Width, Height);
        }

        /// <summary>
        /// As the first test shows, this transformation puts price 1.5 at y = 50 and 1.0 at y =
        /// 100, 100 px per price unit.
        /// </summary>
        private static PanelContext Panel() =>
            new("main", new ChartContext(new UIThreadDataManager(), ChartSize.Maximized, new ZoomParameters(10, 8, 1))) { YTransformation = new YTransformation(2, 100) };

        private static Canvas Render(PanelContext panel, Layer layer)
        {
            var canvas = new Canvas();
            // Each render gets a new canvas, so Lines holds only that pass.
            var args = new DrawingsRendererArgs(panel, ChartColorConfiguration.Dark, canvas, null);
            // Renders the models the layer holds at that moment; the layer serves as both the dot
            // renderer and the chart dimensions.
            new DrawingRenderer(layer, layer).Render(layer.Models, ref args);
            return canvas;
        }

        [Fact]
        public void A_horizontal_line_is_drawn_across_the_panel_at_its_price_follows_it_and_shows_its_anchor_when_selected()
        {
            var repository = new Repository();
            var line = new HorizontalLine(new HorizontalLineMemento { SymbolName = "EURUSD", Price = 1.5 }, null);
            repository.Drawings.Add(line);
            var panel = Panel();
            var layer = new Layer();
            // The layer must already hold the models when Render is called below; the test makes
            // no other call to supply them.
            var controller = new DrawingsControllerFactory().Create(layer, layer, panel, repository, AllDrawingsMatchFilter.Instance);

            // A horizontal line spans the full 400 px width at y = 50 for price 1.5.
            Assert.Equal((0f, 50f, 400f, 50f), Assert.Single(Render(panel, layer).Lines));

            var redraws = layer.Redraws;
            line.Price = 1.0;
            line.SetSelectedShapeFromUiThread(new SelectedHorizontalLine());
            // The price change and the selection each ask for exactly one redraw.
            Assert.Equal(redraws + 2, layer.Redraws);
            Assert.Equal((0f, 100f, 400f, 100f), Assert.Single(Render(panel, layer).Lines));
            // Selected, the line shows one anchor dot at the middle of its width, x = 200, at its
            // new y.
            Assert.Equal(new PixelCoordinates(200, 100), Assert.Single(layer.Dots));

            // After disposal the controller stops listening: a price change asks for no redraw and
            // the layer's models are cleared to null.
            controller.Dispose();
            line.Price = 1.2;
            Assert.Equal(redraws + 2, layer.Redraws);
            Assert.Null(layer.Models);
        }

        [Fact]
        public void An_indicator_panel_shows_only_the_vertical_lines_as_the_repository_gains_and_loses_them()
        {
            var repository = new Repository();
            repository.Drawings.Add(new HorizontalLine(new HorizontalLineMemento { SymbolName = "EURUSD", Price = 1.5 }, null));
            var layer = new Layer();
            // The vertical-only filter leaves out the horizontal line, so the layer starts with no
            // models.
            new DrawingsControllerFactory().Create(layer, layer, Panel(), repository, OnlyVerticalLineFilter.Instance);
            Assert.Empty(layer.Models);

            var vertical = new VerticalLine(new VerticalLineMemento { SymbolName = "EURUSD", DateTime = new DateTime(2026, 12, 14) }, null);
            repository.Drawings.Add(vertical);
            // The models follow the repository: an added vertical line appears as one model whose
            // Drawing is that line.
            Assert.Same(vertical, Assert.Single(layer.Models).Drawing);

            repository.Remove(vertical);
            // Removing the line empties the models again.
            Assert.Empty(layer.Models);
        }

        [Fact]
        public void A_drawing_from_the_chart_sheet_is_placed_as_the_saved_setting_says_and_one_from_the_drawings_screen_at_once()
        {
            // Settings live in memory, so the first check sees what a fresh store gives.
            var settings = new ChartSettingsPersistenceService(new App.Tests.ViewModels.Account.SettingsAndDialogTests.MemoryStorage());
            var placement = new DroidDrawingPlacementModeDetectionService(settings);
            // Before anything is saved, a drawing added from the chart sheet gets default
            // placement.
            Assert.Equal(DrawingPlacementMode.DefaultPlacement, placement.GetPlacementMode(addedFromChartSheet: true));

            settings.DrawingPlacementMode = DrawingPlacementMode.ManualPlacement;
            Assert.Equal(DrawingPlacementMode.ManualPlacement, placement.GetPlacementMode(addedFromChartSheet: true));
            // The saved manual mode applies only to drawings added from the chart sheet; one added
            // from the drawings screen still gets default placement.
            Assert.Equal(DrawingPlacementMode.DefaultPlacement, placement.GetPlacementMode(addedFromChartSheet: false));
        }
    }
}
