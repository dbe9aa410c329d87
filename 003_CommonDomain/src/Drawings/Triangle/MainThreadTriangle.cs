/*
 * Triangle drawing whose three vertices wrap the point mementos of a TriangleMemento, with opacity
 * handled by the MainThreadDrawingWithOpacity base.
 */
namespace Common.Domain.Drawings.Triangle
{
    public sealed class MainThreadTriangle : MainThreadDrawingWithOpacity<TriangleMemento>, IMainThreadTriangle
    {
        public MainThreadTriangle(TriangleMemento memento, string originalDrawingId) : base(memento, originalDrawingId, 100)
        {
            // Each point is created once from its matching memento point; the properties have no
            // setters.
            PointA = new PointWithMemento(memento.PointAMemento);
            PointB = new PointWithMemento(memento.PointBMemento);
            PointC = new PointWithMemento(memento.PointCMemento);
        }

        public override DrawingType DrawingType => DrawingType.Triangle;

        public IPoint PointA { get; }
        public IPoint PointB { get; }
        public IPoint PointC { get; }
    }
}
