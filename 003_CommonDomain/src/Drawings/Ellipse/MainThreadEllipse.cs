/*
 * Presents a saved ellipse on the main thread, passing the memento and the original drawing id to
 * the opacity-aware base together with the constant 60. Its two corner points are built over the
 * memento's own point objects.
 */
using Common.Domain.Drawings.Beam;
using Common.Domain.Persistence;

namespace Common.Domain.Drawings.Ellipse
{
    public sealed class MainThreadEllipse : MainThreadDrawingWithOpacity<EllipseMemento>, IMainThreadEllipse
    {
        public MainThreadEllipse(EllipseMemento memento, string originalDrawingId)
        : base(memento, originalDrawingId, 60)
        {
            // These are the same point instances that EllipseMementoMap reads and writes, not
            // copies of them.
            TopLeftPoint = new PointWithMemento(memento.TopLeftPointMemento);
            BottomRightPoint = new PointWithMemento(memento.BottomRightPointMemento);
        }
        
        public override DrawingType DrawingType => DrawingType.Ellipse;
        public IPoint TopLeftPoint { get; }
        public IPoint BottomRightPoint { get; }
    }
}
