/*
 * Exposes a rectangle drawing by two corner points, top-left and bottom-right, plus the opacity it
 * inherits.
 */
namespace Common.Domain.Drawings.Rectangle
{
    public interface IMainThreadRectangle : IDrawingWithOpacity
    {
        IPoint TopLeftPoint { get; }
        IPoint BottomRightPoint { get; }
    }
}
