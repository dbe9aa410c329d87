/*
 * Builds a rectangle from a persisted RectangleMemento. Its two corners are PointWithMemento
 * objects made from the memento's own corner point mementos, and the memento and drawing id go on
 * to the opacity-drawing base.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.Rectangle
{
    public sealed class MainThreadRectangle : MainThreadDrawingWithOpacity<RectangleMemento>, IMainThreadRectangle
    {
        public override DrawingType DrawingType => DrawingType.Rectangle;

        public IPoint TopLeftPoint { get; }
        public IPoint BottomRightPoint { get; }

        public MainThreadRectangle(RectangleMemento memento, string originalDrawingId)
            : base(memento, originalDrawingId, 100)
        {
            // RectangleMemento gives both corner mementos a fresh PointMemento by default, so a
            // new memento still has corners to build from.
            TopLeftPoint = new PointWithMemento(memento.TopLeftPointMemento);
            BottomRightPoint = new PointWithMemento(memento.BottomRightPointMemento);
        }
    }
}
