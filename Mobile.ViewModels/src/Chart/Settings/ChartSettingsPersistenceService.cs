using Common.Domain.Drawings.PlacementMode;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.ViewModels.Chart.Settings
{
    /// <summary>The chart settings kept across runs: how a drawing picked on the chart is set up.</summary>
    public interface IChartSettingsPersistenceService
    {
        /// <summary>Manual: the user draws the shape on the chart; default: the drawing is placed at once.</summary>
        DrawingPlacementMode DrawingPlacementMode { get; set; }
    }

    [Export(InstanceKind.Singleton, typeof(IChartSettingsPersistenceService))]
    public sealed class ChartSettingsPersistenceService : IChartSettingsPersistenceService
    {
        public const string DrawingPlacementModeKey = "ChartDrawingPlacementMode";
        private readonly IPlatformSpecificSettingsStorage _storage;

        public ChartSettingsPersistenceService(IPlatformSpecificSettingsStorage storage)
        {
            _storage = storage;
        }

        public DrawingPlacementMode DrawingPlacementMode
        {
            get => (DrawingPlacementMode)(_storage.GetLong(DrawingPlacementModeKey) ?? (long)DrawingPlacementMode.DefaultPlacement);
            set => _storage.SetLong(DrawingPlacementModeKey, (long)value);
        }
    }
}
