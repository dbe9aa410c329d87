using System;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.ViewModels.Chart.Controllers
{
    /// <summary>Drives a panel's crosshair from touches on its grid area; disposing it stops that.</summary>
    public interface ICrosshairPanelController : IDisposable
    {
    }

    public interface ICrosshairPanelControllerFactory
    {
        ICrosshairPanelController Create(bool isMainPanel, IPanelContext panelContext, ICrosshairToolPanelViewModel crosshairToolPanelViewModel, IViewWithSize gridArea);
    }

    /// <summary>Drags the trade labels of the price panel along the price axis.</summary>
    public interface IChartPriceScrollableCollectionController : IDisposable
    {
    }

    /// <summary>A label of the price panel with parts that a finger drags (a trade's stop loss and take profit labels).</summary>
    public interface IChartDraggableViewModel
    {
        /// <summary>Whether a part that can be dragged lies under the pixel.</summary>
        bool IsPartAt(Common.Domain.Geometry.PixelCoordinates pixel);

        /// <summary>Picks up the part under the pixel; false when there is none.</summary>
        bool StartDrag(Common.Domain.Geometry.PixelCoordinates pixel);

        void DragTo(double price);

        /// <summary>The finger is lifted: the part is let go where it was dragged to.</summary>
        void Drop();

        /// <summary>The touch is cancelled: the part goes back where it was and nothing is sent.</summary>
        void CancelDrag();
    }

    public interface IChartPriceScrollableCollectionControllerFactory
    {
        IChartPriceScrollableCollectionController Create(IPanelContext panelContext, IChartPriceScrollablesViewModel chartPriceScrollables, IViewWithSize gridArea);
    }
}

namespace Mobile.ViewModels.Chart.Controllers
{
    using System.Linq;
    using Common.Domain.Geometry;
    using Core.Container.Attributes;

    [Export(typeof(ICrosshairPanelControllerFactory))]
    public sealed class CrosshairPanelControllerFactory : ICrosshairPanelControllerFactory
    {
        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;

        public CrosshairPanelControllerFactory(ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory)
        {
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
        }

        public ICrosshairPanelController Create(bool isMainPanel, IPanelContext panelContext, ICrosshairToolPanelViewModel crosshairToolPanelViewModel,
            IViewWithSize gridArea) =>
            new CrosshairPanelController(panelContext, _singleTapGestureRecognizerFactory.Create((IView)gridArea));

        /// <summary>While the chart is in crosshair mode, a tap on the panel puts the crosshair on the tapped bar and price.</summary>
        private sealed class CrosshairPanelController : ICrosshairPanelController
        {
            private readonly IPanelContext _panelContext;
            private readonly ISingleTapGestureRecognizer _recognizer;

            public CrosshairPanelController(IPanelContext panelContext, ISingleTapGestureRecognizer recognizer)
            {
                _panelContext = panelContext;
                _recognizer = recognizer;
                _recognizer.SingleTap += OnSingleTap;
            }

            private void OnSingleTap(PixelCoordinates pixel)
            {
                var chart = _panelContext.ChartContext;
                if (chart.Mode.Value != ChartMode.Crosshair)
                    return;
                var index = (int)Math.Round(chart.DateTimeTransformationCalculator.GetIndexByPixel(chart.DateTimeTransformation, pixel.X));
                chart.CrosshairToolModel.Prime.Update(index, _panelContext.YTransformation.GetPriceByPixel(pixel.Y), _panelContext.PanelId);
            }

            public void Dispose()
            {
                _recognizer.SingleTap -= OnSingleTap;
                _recognizer.Release();
            }
        }
    }

    [Export(typeof(IChartPriceScrollableCollectionControllerFactory))]
    public sealed class ChartPriceScrollableCollectionControllerFactory : IChartPriceScrollableCollectionControllerFactory
    {
        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;
        private readonly ITouchGestureRecognizerFactory _touchGestureRecognizerFactory;

        public ChartPriceScrollableCollectionControllerFactory(ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ITouchGestureRecognizerFactory touchGestureRecognizerFactory)
        {
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
            _touchGestureRecognizerFactory = touchGestureRecognizerFactory;
        }

        public IChartPriceScrollableCollectionController Create(IPanelContext panelContext, IChartPriceScrollablesViewModel chartPriceScrollables,
            IViewWithSize gridArea) =>
            new ChartPriceScrollableCollectionController(panelContext, chartPriceScrollables.MainThreadViewModel,
                _singleTapGestureRecognizerFactory.Create((IView)gridArea), _touchGestureRecognizerFactory.Create((IView)gridArea));

        /// <summary>
        /// A tap on a label's price line (within a finger's width) or on one of its draggable parts picks that label and brings it
        /// above the others; a tap away from them drops the pick. A finger put on a draggable part (the picked label's first) and
        /// moved drags it along the price axis (the chart does not scroll meanwhile), and lifted lets it go there; a cancelled touch puts it back.
        /// </summary>
        private sealed class ChartPriceScrollableCollectionController : IChartPriceScrollableCollectionController
        {
            private const float TouchSlop = 24;
            private readonly IPanelContext _panelContext;
            private readonly IChartPriceScrollableCollectionViewModel _collection;
            private readonly ISingleTapGestureRecognizer _recognizer;
            private readonly ITouchGestureRecognizer _touchRecognizer;
            private IChartDraggableViewModel _pressed;
            private PixelCoordinates _pressedAt;
            private bool _isDragging;

            public ChartPriceScrollableCollectionController(IPanelContext panelContext, IChartPriceScrollableCollectionViewModel collection,
                ISingleTapGestureRecognizer recognizer, ITouchGestureRecognizer touchRecognizer)
            {
                _panelContext = panelContext;
                _collection = collection;
                _recognizer = recognizer;
                _touchRecognizer = touchRecognizer;
                _recognizer.SingleTap += OnSingleTap;
                _touchRecognizer.TouchDown += OnTouchDown;
                _touchRecognizer.TouchMoved += OnTouchMoved;
                _touchRecognizer.TouchUp += OnTouchUp;
                _touchRecognizer.TouchCancelled += OnTouchCancelled;
            }

            private void OnSingleTap(PixelCoordinates pixel)
            {
                _collection.TopItem = _collection.Items
                    .Select(item => (Item: item, Distance: item is IChartDraggableViewModel draggable && draggable.IsPartAt(pixel) ? 0
                        : Math.Abs(_panelContext.YTransformation.GetPixelByPrice(item.Price) - pixel.Y)))
                    .Where(i => i.Distance <= TouchSlop).OrderBy(i => i.Distance).Select(i => i.Item).FirstOrDefault();
            }

            private void OnTouchDown(PixelCoordinates pixel)
            {
                var chart = _panelContext.ChartContext;
                if (chart.Mode.Value != ChartMode.Normal)
                    return;
                _pressed = _collection.Items.OfType<IChartDraggableViewModel>().OrderBy(item => item != _collection.TopItem)
                    .FirstOrDefault(item => item.IsPartAt(pixel));
                _pressedAt = pixel;
                if (_pressed != null)
                    chart.Mode.SetValue(ChartMode.DraggingLevel);
            }

            private void OnTouchMoved(PixelCoordinates pixel)
            {
                if (_pressed == null)
                    return;
                if (!_isDragging)
                    _isDragging = _pressed.StartDrag(_pressedAt);
                if (_isDragging)
                    _pressed.DragTo(_panelContext.YTransformation.GetPriceByPixel(pixel.Y));
            }

            private void OnTouchUp(PixelCoordinates pixel)
            {
                if (_pressed == null)
                    return;
                if (_isDragging)
                {
                    _pressed.DragTo(_panelContext.YTransformation.GetPriceByPixel(pixel.Y));
                    _pressed.Drop();
                }

                _pressed = null;
                _isDragging = false;
                _panelContext.ChartContext.Mode.SetValue(ChartMode.Normal);
            }

            private void OnTouchCancelled(PixelCoordinates pixel)
            {
                if (_isDragging)
                    _pressed.CancelDrag();
                _isDragging = false;
                OnTouchUp(pixel);
            }

            public void Dispose()
            {
                _recognizer.SingleTap -= OnSingleTap;
                _recognizer.Release();
                _touchRecognizer.TouchDown -= OnTouchDown;
                _touchRecognizer.TouchMoved -= OnTouchMoved;
                _touchRecognizer.TouchUp -= OnTouchUp;
                _touchRecognizer.TouchCancelled -= OnTouchCancelled;
                _touchRecognizer.Release();
            }
        }
    }
}
