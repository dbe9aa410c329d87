using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Selection;
using Common.Domain.Drawings.VerticalLine;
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
        public IDrawingsController Create(IDrawingsView drawingsView, IViewWithSize gridArea, IPanelContext panelContext,
            IMainThreadDrawingRepository drawingRepository, IDrawingFilter filter) =>
            new DrawingsController(drawingsView, gridArea, panelContext, drawingRepository, filter);
    }

    /// <summary>
    /// Mirrors the repository's drawings that pass the filter as rendering models of the view, and asks the view
    /// to redraw when a drawing moves, changes or is picked, and when the panel scrolls, zooms or resizes.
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

        public DrawingsController(IDrawingsView view, IViewWithSize gridArea, IPanelContext panelContext,
            IMainThreadDrawingRepository repository, IDrawingFilter filter)
        {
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
                Subscribe(d);
                return _modelByDrawing[d] = new RenderingModel(d);
            }).ToList();
            if (added.Count > 0)
                _models.AddRange(added);

            _view.RequestRedraw();
        }

        private void OnDrawingChanged(IMainThreadDrawing drawing) => _view.RequestRedraw();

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
