/*
 * Draws the chart overlays for the current set of rendering models: the axis aura and the drawing
 * crosshair. On each draw it wraps the Android canvas in an AndroidPixelCanvas that shares one
 * text-bounds cache across frames. It then packs the panel context, theme colors and both canvases
 * into one argument object and runs the two renderers in turn. Nothing is drawn until
 * SetRenderingModels has supplied models and the base class has a panel view model. Setting
 * ChartTheme re-resolves the colors and redraws.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Application;
using Common.Domain.Application.Themes;
using Common.Domain.Repositories.Collections;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.DrawingCrosshair;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings;

[Register("ctrader.DrawingsAnchorView")]
public sealed class DrawingsAnchorView : PanelSubView, IDrawingsView
{
    /// <summary>
    /// This dictionary lives as long as the view and is handed to every per-frame
    /// AndroidPixelCanvas, so measured text bounds carry over between draws.
    /// </summary>
    private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new();
    private readonly IColorConfigurationProvider _colorConfigurationProvider;
    private IChartColorConfiguration _chartColorConfiguration;
    private readonly DrawingCrosshairRenderer _drawingCrosshairRenderer;
    private readonly IAxisAuraRenderer _axisAuraRenderer;
    private Theme _chartTheme;
    private IRepositoryItems<IRenderingModel> _renderingModels;

    public DrawingsAnchorView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        _colorConfigurationProvider = Resolver.Instance.Resolve<IColorConfigurationProvider>();
        // At this point `_chartTheme` still holds its default value. The colors therefore match
        // that default theme until ChartTheme is assigned.
        _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(_chartTheme);

        _drawingCrosshairRenderer = new DrawingCrosshairRenderer(DroidChartDimensions.Instance);
        _axisAuraRenderer = new AxisAuraRenderer(DroidChartDimensions.Instance);
    }

    public Theme ChartTheme
    {
        set
        {
            _chartTheme = value;
            _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(_chartTheme);
            Invalidate();
        }
    }

    protected override bool DrawInFlingMode => true;

    protected override bool IsDrawAllowed => true;

    public void RequestRedraw()
    {
        Invalidate();
    }

    public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
    {
        // Storing the models does not invalidate the view, so they appear on the next redraw, for
        // example one triggered by RequestRedraw.
        _renderingModels = renderingModels;
    }

    protected override void DrawOnCanvas(Canvas canvas)
    {
        // Drawing needs both the panel context and the models, so the frame is skipped until both
        // exist.
        if (PanelViewModel == null || _renderingModels == null)
        {
            return;
        }
        
        var pixelCanvas = new AndroidPixelCanvas(canvas, _maxTextBoundsCache);

        var args = new DrawingsRendererArgs(
            PanelViewModel.PanelContext, 
            _chartColorConfiguration, 
            pixelCanvas, 
            canvas);
        
        // The aura is rendered first and the crosshair second, so the crosshair paints over the
        // aura.
        _axisAuraRenderer.Render(_renderingModels, args);
        _drawingCrosshairRenderer.Render(_renderingModels, args);
    }
}
