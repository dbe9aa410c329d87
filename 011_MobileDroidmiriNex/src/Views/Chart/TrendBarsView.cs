/*
 * Draws the price bars of one chart panel by handing the work to a trend bar drawer from the
 * resolved ITrendBarDrawerFactory, chosen by plot type, theme and chart frame period. Changing any
 * of those three rebuilds the drawer and invalidates the view, while a new zoom setting only
 * invalidates. Each draw gathers the viewport, transformations and data manager from the panel
 * view model into DrawingArgs, over an AndroidPixelCanvas that wraps the Android canvas.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Performance;
using Mobile.AlgoModel.DataManager;
using Common.Domain.Application.Themes;
using Common.Domain.ChartFrames;
using Common.Domain.Chart;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart;
using Mobile.Views.Canvas;
using Mobile.Views.TrendBars;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Chart
{
	[global::Android.Runtime.Register("ctrader.TrendBarsView")]
	public class TrendBarsView : PanelSubView
	{
		private ChartFramePeriod _chartFramePeriod;
		private ITrendBarsDrawer _currentTrendBarsDrawer;
		private ChartPlotType _plotType;
		private Theme _theme;
		private IZoomParameters _zoomParameters;
		/// <summary>
		/// Shared by every AndroidPixelCanvas this view creates, so measured text bounds last
		/// beyond a single frame.
		/// </summary>
		private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

		public TrendBarsView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected override bool DrawInFlingMode => true;

		protected override bool IsDrawAllowed
		{
			get
			{
				if (PanelViewModel == null)
					return false;

				// Nothing is drawn until the UI-thread data manager holds at least one record.
				return PanelViewModel.ChartContext.UIThreadDataManager.RecordCount > 0;
			}
		}

		public IZoomParameters ZoomParameters
		{
			get { return _zoomParameters; }
			set
			{
				_zoomParameters = value;
				Invalidate();
			}
		}

		public ChartPlotType PlotType
		{
			get { return _plotType; }
			set
			{
				_plotType = value;
				RecreateDrawer();
				Invalidate();
			}
		}

		public Theme Theme
		{
			get { return _theme; }
			set
			{
				_theme = value;
				RecreateDrawer();
				Invalidate();
			}
		}

		public ChartFramePeriod ChartFramePeriod
		{
			get { return _chartFramePeriod; }
			set
			{
				_chartFramePeriod = value;
				RecreateDrawer();
				Invalidate();
			}
		}

		private void RecreateDrawer()
		{
			var factory = Resolver.Instance.Resolve<ITrendBarDrawerFactory>();
			// With no period the previous drawer, or none, stays in place, so setting PlotType or
			// Theme before ChartFramePeriod creates no drawer until a period arrives.
			if (ChartFramePeriod != null)
			{
				_currentTrendBarsDrawer = factory.Create(PlotType, Theme, ChartFramePeriod);
			}
		}

		protected override void DrawOnCanvas(Canvas canvas)
		{
			using (SystemTrace.Measure())
			{
				if (PanelViewModel == null || ZoomParameters == null)
					return;

				var viewPort = PanelViewModel.ChartContext.ViewPort;
				var yTransformation = PanelViewModel.PanelContext.YTransformation;
				var uiThreadDataManager = PanelViewModel.ChartContext.UIThreadDataManager;
				var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
				// A null drawer, as before any period is set, means this draw paints nothing.
				var trendBarsDrawer = _currentTrendBarsDrawer;

				var pixelCanvas = new AndroidPixelCanvas(canvas, _maxTextBoundsCache);
				var drawingArgs = new DrawingArgs(viewPort, ZoomParameters, uiThreadDataManager, dateTimeTransformation, yTransformation, IsInFlingMode, pixelCanvas, PanelViewModel.PanelContext.ChartContext.DateTimeTransformationCalculator);

				trendBarsDrawer?.Draw(ref drawingArgs);
			}
		}

		protected override void Dispose(bool disposing)
		{
			_currentTrendBarsDrawer = null;
			base.Dispose(disposing);
		}
	}
}
