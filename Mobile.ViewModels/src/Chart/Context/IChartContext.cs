using Common.Domain.Application.Events;
using Common.Domain.Chart.Crosshair;
using Common.Domain.ValueSources;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Services.FlingEffect;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// What all panels of one chart share: its data, position and zoom (the view port and the
    /// horizontal transformation), its fling, mode and crosshair.
    /// </summary>
    public interface IChartContext
    {
        IFlingEffect FlingEffect { get; }

        IUIThreadDataManager UIThreadDataManager { get; }

        ChartSize ChartSize { get; }

        IViewPort ViewPort { get; }

        IZoomParameters ZoomParameters { get; set; }

        IDateTimeTransformation DateTimeTransformation { get; }

        Common.Domain.Drawings.IMainThreadDrawingRepository UIThreadDrawingRepository { get; }

        /// <summary>The chart's symbol: the drawings repository holds the drawings of every symbol.</summary>
        string SymbolName { get; }

        IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        IEvent<IDateTimeTransformationChangedListener> DateTimeTransformationChangedEvent { get; }

        IVariableValueSource<ChartMode> Mode { get; }

        ScrollState ScrollState { get; }

        ICrosshairToolModel CrosshairToolModel { get; }

        /// <summary>Moves the chart to a position, held between the first bar and the default (latest) position.</summary>
        void ChangePosition(ChartXCoordinate xCoordinate, CoercionMode coercionMode = CoercionMode.Default);
    }

    /// <summary>What a touch on the chart may do now: only the normal mode scrolls and zooms.</summary>
    public enum ChartMode
    {
        Normal,
        Crosshair,
        Drawing,
        DraggingLevel
    }

    /// <summary>The panel whose price axis a drag scrolls (null while none is dragged).</summary>
    public sealed class ScrollState
    {
        public IPanelContext ScrollingPanelContext { get; set; }
    }
}
