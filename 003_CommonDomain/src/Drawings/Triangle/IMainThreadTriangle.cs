/*
 * Exposes a triangle drawing's three points, A, B and C, plus the opacity it inherits.
 */
namespace Common.Domain.Drawings.Triangle
{
    public interface IMainThreadTriangle : IDrawingWithOpacity
    {
        IPoint PointA { get; }
        IPoint PointB { get; }
        IPoint PointC { get; }
    }
}
