/*
 * Stores a rectangle's persisted state: the base opacity-drawing fields plus two corner mementos,
 * each starting as a new instance.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.Rectangle
{
    public class RectangleMemento : DrawingMementoWithOpacity
    {
        public PointMemento TopLeftPointMemento { get; set; } = new PointMemento();
        public PointMemento BottomRightPointMemento { get; set; } = new PointMemento();
    }
}
