/*
 * Chooses a drawing's placement mode from one flag that tells whether the drawing was added from
 * the chart sheet.
 */
namespace Common.Domain.Drawings.PlacementMode
{
    public interface IDrawingPlacementModeDetectionService
    {
        DrawingPlacementMode GetPlacementMode(bool addedFromChartSheet);
    }
}
