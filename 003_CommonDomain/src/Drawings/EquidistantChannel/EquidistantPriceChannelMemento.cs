/*
 * Saved state of an equidistant price channel: two anchor points, a distance and two display
 * flags; both points are created at construction so their fields can be set directly.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.EquidistantChannel
{
    public class EquidistantPriceChannelMemento : DrawingMemento
    {
        public EquidistantPriceChannelMemento()
        {
            StartPoint = new PointMemento();
            EndPoint = new PointMemento();
        }

        public double Distance { get; set; }
        public bool ExtendToInfinity { get; set; }
        public bool ShowAngle { get; set; }

        public PointMemento StartPoint { get; set; }
        public PointMemento EndPoint { get; set; }
    }
}
