/*
 * Saved state shared by ray, trend-line and arrow-line mementos: two anchor points plus the extend
 * and angle flags.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.Beam
{
    public abstract class BeamMemento : DrawingMemento
    {
        public bool ExtendToInfinity { get; set; }

        public bool ShowAngle { get; set; }

        public PointMemento StartPoint { get; set; } = new PointMemento();

        public PointMemento EndPoint { get; set; } = new PointMemento();
    }
}
