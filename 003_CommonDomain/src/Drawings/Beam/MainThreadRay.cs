/*
 * Main-thread ray that adds only its DrawingType; points, flags and Rotate come from
 * MainThreadBeamBase over a RayMemento.
 */
using Common.Domain.Persistence;

namespace Common.Domain.Drawings.Beam
{
    public class MainThreadRay : MainThreadBeamBase<RayMemento>, IMainThreadRay
    {
        public MainThreadRay(RayMemento memento, string originalDrawingId)
            : base(memento, originalDrawingId)
        {
        }

        public override DrawingType DrawingType => DrawingType.Ray;
    }
}
