/*
 * Drawing with a settable opacity percent and reported minimum and maximum bounds.
 */
namespace Common.Domain.Drawings
{
	public interface IDrawingWithOpacity : IMainThreadDrawing
	{
		int OpacityPercent { get; set; }
		int MinOpacity { get; }
		int MaxOpacity { get; }
	}
}
