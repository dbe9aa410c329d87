using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Selection;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Geometry;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>What a drawings view draws for one drawing of its panel.</summary>
    public interface IRenderingModel
    {
        IMainThreadDrawing Drawing { get; }

        /// <summary>A part of the drawing (a handle or its frame) is picked: its anchors are shown.</summary>
        bool IsSelected { get; }
    }

    public sealed class RenderingModel : IRenderingModel
    {
        public RenderingModel(IMainThreadDrawing drawing)
        {
            Drawing = drawing;
        }

        public IMainThreadDrawing Drawing { get; }

        public bool IsSelected => Drawing.SelectedShape != null && Drawing.SelectedShape is not Nothing;
    }

    /// <summary>A layer of a panel that draws the rendering models it is given.</summary>
    public interface IDrawingsView
    {
        void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels);

        void RequestRedraw();
    }

    /// <summary>Several layers fed with the same models (the main panel's drawings and their anchors).</summary>
    public sealed class DrawingViewCollection : IDrawingsView
    {
        private readonly IDrawingsView[] _views;

        public DrawingViewCollection(params IDrawingsView[] views)
        {
            _views = views;
        }

        public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
        {
            foreach (var view in _views)
                view.SetRenderingModels(renderingModels);
        }

        public void RequestRedraw()
        {
            foreach (var view in _views)
                view.RequestRedraw();
        }
    }

    /// <summary>Which drawings a panel shows.</summary>
    public interface IDrawingFilter
    {
        bool Matches(IMainThreadDrawing drawing);
    }

    public sealed class AllDrawingsMatchFilter : IDrawingFilter
    {
        public static readonly AllDrawingsMatchFilter Instance = new();

        public bool Matches(IMainThreadDrawing drawing) => true;
    }

    /// <summary>Indicator panels have no price scale of the symbol: only vertical lines (a time) make sense there.</summary>
    public sealed class OnlyVerticalLineFilter : IDrawingFilter
    {
        public static readonly OnlyVerticalLineFilter Instance = new();

        public bool Matches(IMainThreadDrawing drawing) => drawing is IVerticalLine;
    }

    /// <summary>Keeps a panel's drawings view fed and redrawn while the panel lives; disposing it stops that.</summary>
    public interface IDrawingsController : IDisposable
    {
    }

    public interface IDrawingsControllerFactory
    {
        IDrawingsController Create(IDrawingsView drawingsView, IViewWithSize gridArea, IPanelContext panelContext,
            IMainThreadDrawingRepository drawingRepository, IDrawingFilter filter);
    }

    [Export(typeof(IDrawingsControllerFactory))]
    public sealed class DrawingsControllerFactory : IDrawingsControllerFactory
    {
        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;

        public DrawingsControllerFactory()
        {
        }

        public DrawingsControllerFactory(ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory)
        {
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
        }

        public IDrawingsController Create(IDrawingsView drawingsView, IViewWithSize gridArea, IPanelContext panelContext,
            IMainThreadDrawingRepository drawingRepository, IDrawingFilter filter) =>
            new DrawingsController(drawingsView, gridArea, panelContext, drawingRepository, filter,
                gridArea is IView view && drawingRepository != null ? _singleTapGestureRecognizerFactory?.Create(view) : null);
    }

    /// <summary>
    /// Mirrors the repository's drawings that pass the filter as rendering models of the view, and asks the view
    /// to redraw when a drawing moves, changes or is picked, and when the panel scrolls, zooms or resizes.
    /// A drawing being set up by hand (a prototype) is placed by taps on the panel: each tap puts its next point at the
    /// tapped bar and price, and once all its points are placed the repository makes the drawing from it.
    /// </summary>
    public sealed class DrawingsController : IDrawingsController, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
    {
        private readonly IDrawingsView _view;
        private readonly IViewWithSize _gridArea;
        private readonly IPanelContext _panelContext;
        private readonly IMainThreadDrawingRepository _repository;
        private readonly IDrawingFilter _filter;
        private readonly RepositoryItemsCollection<IRenderingModel> _models = new();
        private readonly Dictionary<IMainThreadDrawing, IRenderingModel> _modelByDrawing = new();
        private readonly ISingleTapGestureRecognizer _singleTapGestureRecognizer;

        public DrawingsController(IDrawingsView view, IViewWithSize gridArea, IPanelContext panelContext,
            IMainThreadDrawingRepository repository, IDrawingFilter filter, ISingleTapGestureRecognizer singleTapGestureRecognizer = null)
        {
            _singleTapGestureRecognizer = singleTapGestureRecognizer;
            if (_singleTapGestureRecognizer != null)
                _singleTapGestureRecognizer.SingleTap += OnSingleTap;
            _view = view;
            _gridArea = gridArea;
            _panelContext = panelContext;
            _repository = repository;
            _filter = filter;

            if (_repository != null)
                _repository.Items.Changed += Synchronize;
            _panelContext.PriceTransformationChangedEvent.AddListener(this);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.AddListener(this);
            _gridArea.SizeChanged += _view.RequestRedraw;

            Synchronize();
            _view.SetRenderingModels(_models);
        }

        public void OnYTransformationChanged() => _view.RequestRedraw();

        public void OnDateTimeTransformationChanged() => _view.RequestRedraw();

        private void Synchronize()
        {
            var drawings = _repository?.Items.Where(_filter.Matches).ToList() ?? new List<IMainThreadDrawing>();
            var removed = _modelByDrawing.Keys.Where(d => !drawings.Contains(d)).ToList();
            foreach (var drawing in removed)
            {
                Unsubscribe(drawing);
                _models.Remove(_modelByDrawing[drawing]);
                _modelByDrawing.Remove(drawing);
            }

            var added = drawings.Where(d => !_modelByDrawing.ContainsKey(d)).Select(d =>
            {
                if (d is not IMainThreadDrawingPrototype && !IsPlaced(d))
                    PlaceByDefault(d);
                Subscribe(d);
                return _modelByDrawing[d] = new RenderingModel(d);
            }).ToList();
            if (added.Count > 0)
                _models.AddRange(added);

            _view.RequestRedraw();
        }

        private void OnDrawingChanged(IMainThreadDrawing drawing) => _view.RequestRedraw();

        /// <summary>
        /// A tap puts the next point of the drawing being set up by hand; with none, it drops the selection of the
        /// picked drawings and picks a horizontal line within a touch's reach of it (a line gets no pick when it is made),
        /// else the frame of a drawing whose lines between its points pass within that reach (as a drawing is picked when made).
        /// </summary>
        private void OnSingleTap(PixelCoordinates pixel)
        {
            var prototype = _repository.Items.Where(d => d is IMainThreadDrawingPrototype).FirstOrDefault(_filter.Matches);
            if (prototype == null)
            {
                foreach (var drawing in _repository.Items.Where(d => d.SelectedShape != null && d.SelectedShape is not Nothing).ToList())
                    drawing.SetSelectedShapeFromUiThread(SelectedShape.Nothing);
                // The reach of a touch, in pixels: chosen here, the code names none.
                const double touchReach = 24;
                var line = _repository.Items.Where(_filter.Matches).OfType<IHorizontalLine>()
                    .FirstOrDefault(l => l.Price != null && Math.Abs(_panelContext.YTransformation.GetPixelByPrice(l.Price.Value) - pixel.Y) <= touchReach);
                if (line != null)
                {
                    line.SetSelectedShapeFromUiThread(new SelectedHorizontalLine());
                    return;
                }

                var picked = _repository.Items.Where(_filter.Matches).Where(d => d is not IHorizontalLine and not IVerticalLine)
                    .FirstOrDefault(d => Distance(d, pixel) <= touchReach);
                if (picked != null)
                    MainThreadDrawingRepository.SelectDrawingFrame(picked);
                return;
            }

            if (!Place(prototype, pixel))
                return;
            prototype.RaisePointsUpdatedFromUIThread();
            if (IsPlaced(prototype))
                _repository.CreateDrawingFromPrototype(prototype.InstanceId);
        }

        /// <summary>
        /// A drawing added to be placed at once (not by hand) gets its points spread over the visible part of the panel:
        /// the k-th of n at (k + 1) / (n + 1) of its width, rising from the bottom third to the top third.
        /// </summary>
        private void PlaceByDefault(IMainThreadDrawing drawing)
        {
            var count = DrawingAnchors.GetAll(drawing).Count();
            for (var k = 0; k < count && !IsPlaced(drawing); k++)
            {
                var share = (k + 1f) / (count + 1);
                if (!Place(drawing, new PixelCoordinates(_gridArea.Width * share, _gridArea.Height * (1 - share))))
                    return;
            }

            drawing.RaisePointsUpdatedFromUIThread();
        }

        /// <summary>The distance in pixels from a pixel of the panel to the lines between the drawing's points (to its point when it has one).</summary>
        private double Distance(IMainThreadDrawing drawing, PixelCoordinates pixel)
        {
            var chart = _panelContext.ChartContext;
            var points = DrawingAnchors.Get(drawing).Select(p => (X: chart.DateTimeTransformationCalculator.GetAbsolutePixelByDateTime(chart.DateTimeTransformation, p.DateTime.Value),
                Y: _panelContext.YTransformation.GetPixelByPrice(p.Price.Value))).Where(p => p.X != null).Select(p => (X: p.X.Value, p.Y)).ToList();
            if (points.Count == 1)
                points.Add(points[0]);
            return points.Zip(points.Skip(1), (a, b) =>
            {
                var (dx, dy) = (b.X - a.X, b.Y - a.Y);
                var along = dx == 0 && dy == 0 ? 0 : Math.Clamp(((pixel.X - a.X) * dx + (pixel.Y - a.Y) * dy) / (dx * dx + dy * dy), 0, 1);
                return Math.Sqrt(Math.Pow(pixel.X - a.X - along * dx, 2) + Math.Pow(pixel.Y - a.Y - along * dy, 2));
            }).DefaultIfEmpty(double.MaxValue).Min();
        }

        private static bool IsPlaced(IMainThreadDrawing drawing) => DrawingAnchors.Get(drawing).Count == DrawingAnchors.GetAll(drawing).Count();

        /// <summary>Puts the drawing's next unset point at the bar and price of a pixel of the panel; false when there is none to put or no bars.</summary>
        private bool Place(IMainThreadDrawing drawing, PixelCoordinates pixel)
        {
            var chart = _panelContext.ChartContext;
            var bars = chart.UIThreadDataManager;
            if (bars.RecordCount == 0)
                return false;
            var index = (int)Math.Round(chart.DateTimeTransformationCalculator.GetIndexByPixel(chart.DateTimeTransformation, pixel.X));
            var time = bars.OpenTime[Math.Clamp(index, 0, bars.RecordCount - 1)].DateTime;
            var price = _panelContext.YTransformation.GetPriceByPixel(pixel.Y);
            switch (drawing)
            {
                case IHorizontalLine line:
                    line.Price = price;
                    return true;
                case IVerticalLine line:
                    line.DateTime = time;
                    return true;
            }

            var point = DrawingAnchors.GetAll(drawing).FirstOrDefault(p => p.Price == null || p.DateTime == null);
            if (point == null)
                return false;
            point.Price = price;
            point.DateTime = time;
            return true;
        }

        private void Subscribe(IMainThreadDrawing drawing)
        {
            drawing.PointsUpdatedFromMainThread += OnDrawingChanged;
            drawing.PointsUpdatedFromUiThread += OnDrawingChanged;
            drawing.SettingsChanged += OnDrawingChanged;
            drawing.SelectedShapeChangedFromMainThread += OnDrawingChanged;
            drawing.SelectedShapeUpdatedFromUiThread += OnDrawingChanged;
            if (drawing is IHorizontalLine line)
                line.PriceChanged += _view.RequestRedraw;
        }

        private void Unsubscribe(IMainThreadDrawing drawing)
        {
            drawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
            drawing.PointsUpdatedFromUiThread -= OnDrawingChanged;
            drawing.SettingsChanged -= OnDrawingChanged;
            drawing.SelectedShapeChangedFromMainThread -= OnDrawingChanged;
            drawing.SelectedShapeUpdatedFromUiThread -= OnDrawingChanged;
            if (drawing is IHorizontalLine line)
                line.PriceChanged -= _view.RequestRedraw;
        }

        public void Dispose()
        {
            if (_singleTapGestureRecognizer != null)
            {
                _singleTapGestureRecognizer.SingleTap -= OnSingleTap;
                _singleTapGestureRecognizer.Release();
            }
            if (_repository != null)
                _repository.Items.Changed -= Synchronize;
            _panelContext.PriceTransformationChangedEvent.RemoveListener(this);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            _gridArea.SizeChanged -= _view.RequestRedraw;
            foreach (var drawing in _modelByDrawing.Keys)
                Unsubscribe(drawing);
            _modelByDrawing.Clear();
            _view.SetRenderingModels(null);
        }
    }
}
