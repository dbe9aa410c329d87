/*
 * Ellipse drawing bounded by a top-left and a bottom-right point, with opacity.
 */
namespace Common.Domain.Drawings.Ellipse
{
	public interface IMainThreadEllipse : IDrawingWithOpacity
	{
		IPoint TopLeftPoint { get; }
		IPoint BottomRightPoint { get; }
	}
}
