using Common.Domain.Drawings.PlacementMode;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.Infrastructure.Chart
{
    /// <summary>
    /// A drawing picked on the chart's sheet is set up as the chart settings say; one added from the drawings screen
    /// only when the platform can place it by hand there, else at once.
    /// </summary>
    public abstract class DrawingPlacementModeDetectionServiceBase : IDrawingPlacementModeDetectionService
    {
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;

        protected DrawingPlacementModeDetectionServiceBase(IChartSettingsPersistenceService chartSettingsPersistenceService)
        {
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
        }

        public DrawingPlacementMode GetPlacementMode(bool addedFromChartSheet) =>
            addedFromChartSheet || CanManuallyPlaceFromDrawingsScreen()
                ? _chartSettingsPersistenceService.DrawingPlacementMode
                : DrawingPlacementMode.DefaultPlacement;

        protected abstract bool CanManuallyPlaceFromDrawingsScreen();
    }
}
