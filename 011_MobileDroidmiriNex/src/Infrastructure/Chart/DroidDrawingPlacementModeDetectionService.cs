/*
 * Hooks into the base drawing-placement detection and always reports that manual placement from
 * the drawings screen is not possible. Everything else comes from the base class, which uses the
 * chart settings persistence service.
 */
using Mobile.Infrastructure.Chart;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.Droid.miriNex.Infrastructure.Chart
{
    public class DroidDrawingPlacementModeDetectionService : DrawingPlacementModeDetectionServiceBase
    {
        public DroidDrawingPlacementModeDetectionService(IChartSettingsPersistenceService chartSettingsPersistenceService)
          : base(chartSettingsPersistenceService)
        {
        }

        protected override bool CanManuallyPlaceFromDrawingsScreen() => false;
    }
}
