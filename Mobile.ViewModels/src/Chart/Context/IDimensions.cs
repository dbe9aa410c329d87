namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>Platform sizes in pixels that the chart layout needs.</summary>
    public interface IDimensions
    {
        double IndicatorPanelVerticalPadding { get; }

        double VerticalGridStep { get; }
    }
}
