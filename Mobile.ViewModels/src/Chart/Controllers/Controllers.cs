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

        public ChartPriceScrollableCollectionControllerFactory(ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory)
        {
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
        }

        public IChartPriceScrollableCollectionController Create(IPanelContext panelContext, IChartPriceScrollablesViewModel chartPriceScrollables,
            IViewWithSize gridArea) =>
            new ChartPriceScrollableCollectionController(panelContext, chartPriceScrollables.MainThreadViewModel,
                _singleTapGestureRecognizerFactory.Create((IView)gridArea));

        /// <summary>A tap on a trade label's price line (within a finger's width) brings that label above the others.</summary>
        private sealed class ChartPriceScrollableCollectionController : IChartPriceScrollableCollectionController
        {
            private const float TouchSlop = 24;
            private readonly IPanelContext _panelContext;
            private readonly IChartPriceScrollableCollectionViewModel _collection;
            private readonly ISingleTapGestureRecognizer _recognizer;

            public ChartPriceScrollableCollectionController(IPanelContext panelContext, IChartPriceScrollableCollectionViewModel collection,
                ISingleTapGestureRecognizer recognizer)
            {
                _panelContext = panelContext;
                _collection = collection;
                _recognizer = recognizer;
                _recognizer.SingleTap += OnSingleTap;
            }

            private void OnSingleTap(PixelCoordinates pixel)
            {
                var touched = _collection.Items
                    .Select(item => (Item: item, Distance: Math.Abs(_panelContext.YTransformation.GetPixelByPrice(item.Price) - pixel.Y)))
                    .Where(i => i.Distance <= TouchSlop).OrderBy(i => i.Distance).Select(i => i.Item).FirstOrDefault();
                if (touched != null)
                    _collection.TopItem = touched;
            }

            public void Dispose()
            {
                _recognizer.SingleTap -= OnSingleTap;
                _recognizer.Release();
            }
        }
    }
}
