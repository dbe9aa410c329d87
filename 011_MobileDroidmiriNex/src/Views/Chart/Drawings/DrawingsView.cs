/*
 * Draws chart drawing objects for a panel onto an Android canvas by passing a stored set of
 * rendering models to a resolved drawing renderer. The chart theme selects the colour
 * configuration used for every draw, and changing the theme triggers a redraw. Setting new
 * rendering models does not trigger one, so callers follow SetRenderingModels with RequestRedraw.
 * Each draw builds fresh renderer arguments from the panel context, the current colours and a
 * pixel-canvas wrapper.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Common.Domain.Application.Themes;
using Common.Domain.Repositories.Collections;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.Views.Canvas;
using Mobile.Views.Drawings;
using Resolver = Core.Framework.Extension.Application.Resolver;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	[Register("ctrader.DrawingsView")]
	public sealed class DrawingsView : PanelSubView, IDrawingsView
	{
		private readonly IColorConfigurationProvider _colorConfigurationProvider;
		private readonly IDrawingRenderer _drawingRenderer;
		/// <summary>
		/// Shared with every AndroidPixelCanvas created in DrawOnCanvas, so its contents persist
		/// across draws instead of starting empty each frame.
		/// </summary>
		private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
		private Theme _chartTheme;
		private IChartColorConfiguration _chartColorConfiguration;
		private IEnumerable<IRenderingModel> _renderingModels;

		public DrawingsView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			_colorConfigurationProvider = Resolver.Instance.Resolve<IColorConfigurationProvider>();
			// Runs before ChartTheme is ever assigned, so the first configuration is looked up for
			// the theme field's default value; the setter replaces it later.
			_chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);
			_drawingRenderer = Resolver.Instance.Resolve<IDrawingRenderer>();
		}

		public Theme ChartTheme
		{
			get => _chartTheme;
			[UsedImplicitly]
			set
			{
				_chartTheme = value;
				_chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);
				RequestRedraw();
			}
		}

		protected override bool DrawInFlingMode => true;

		protected override bool IsDrawAllowed => true;

		public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
		{
			// Only stores the reference and does not invalidate the view.
			_renderingModels = renderingModels;
		}

		public void RequestRedraw()
		{
			Invalidate();
		}

		protected override void DrawOnCanvas(Canvas canvas)
		{
			// Nothing is drawn until both the panel view model and the rendering models are set.
			if (PanelViewModel is null || _renderingModels is null)
			{
				return;
			}

			var rendererArgs = new DrawingsRendererArgs(PanelViewModel.PanelContext, _chartColorConfiguration, new AndroidPixelCanvas(canvas, _maxTextBoundsCache), canvas);

			_drawingRenderer.Render(_renderingModels, ref rendererArgs);
		}
	}
}
