/*
 * Gives the two ways a new drawing can be placed: default placement or manual placement.
 */
namespace Common.Domain.Drawings.PlacementMode
{
    public enum DrawingPlacementMode
    {
        DefaultPlacement,
        ManualPlacement,
    }
}
