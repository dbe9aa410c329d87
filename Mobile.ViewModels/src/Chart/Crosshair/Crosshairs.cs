using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Crosshair
{
    /// <summary>One crosshair on a panel: its price line (with label) and its time line.</summary>
    public interface ICrosshairPanelViewModel : INotifyPropertyChanged
    {
        bool IsActive { get; }

        IChartContext ChartContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        ICrosshairDateTimeViewModel DateTimeViewModel { get; }

        IUIThreadPriceLineViewModel UIThreadPriceLineViewModel { get; }
    }

    /// <summary>The time the crosshair's vertical line points at.</summary>
    public interface ICrosshairDateTimeViewModel : INotifyPropertyChanged
    {
        DateTime? DateTime { get; }
    }
}

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    /// <summary>The crosshair tool of a panel: the primary crosshair and, while measuring, the second one.</summary>
    public interface ICrosshairToolPanelViewModel : INotifyPropertyChanged
    {
        ICrosshairPanelViewModel PrimaryCrosshairPanelViewModel { get; }

        ICrosshairPanelViewModel MeasureCrosshairPanelViewModel { get; }

        bool IsMeasureActive { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        IPanelContext PanelContext { get; }
    }
}

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>A horizontal price line of a panel (bid, ask, crosshair) with its label.</summary>
    public interface IUIThreadPriceLineViewModel : INotifyPropertyChanged
    {
        double? Price { get; }

        IPanelContext PanelContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }
    }

    /// <summary>Holds the price line a view binds (the line is replaced when the symbol changes).</summary>
    public interface IPriceLineViewModelWrapper : INotifyPropertyChanged
    {
        IUIThreadPriceLineViewModel UIThreadPriceLineViewModel { get; }
    }
}
