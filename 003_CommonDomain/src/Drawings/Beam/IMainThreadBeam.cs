/*
 * Beam drawing between a start point and an end point, with the infinity, angle and rotation
 * options.
 */
namespace Common.Domain.Drawings.Beam
{
	public interface IMainThreadBeam : IMainThreadDrawing, IDrawingWithExtendToInfinityOption, IDrawingWithShowAngleOption, IRotatable
	{
		IPoint StartPoint { get; }
		IPoint EndPoint { get; }
	}
}
