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

    public interface IChartPriceScrollableCollectionControllerFactory
    {
        IChartPriceScrollableCollectionController Create(IPanelContext panelContext, IChartPriceScrollablesViewModel chartPriceScrollables, IViewWithSize gridArea);
    }
}
