/*
 * Holds an ellipse's saved state: two corner points plus the opacity, line, colour and magnet
 * settings that come from its base class.
 */
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.Ellipse
{
    public class EllipseMemento : DrawingMementoWithOpacity
    {
        /// <summary>
        /// Both corners start as new objects so the map's nested setters can write Price and
        /// DateTime straight into them without a null check.
        /// </summary>
        public PointMemento TopLeftPointMemento { get; set; } = new PointMemento();
        public PointMemento BottomRightPointMemento { get; set; } = new PointMemento();
    }
}
