/*
 * Price channel drawing along a start point and an end point. It has a settable Distance plus the
 * infinity, angle and rotation options.
 */
using Common.Domain.Drawings.Beam;

namespace Common.Domain.Drawings.EquidistantChannel
{
	public interface IMainThreadEquidistantPriceChannel : IMainThreadDrawing, IDrawingWithExtendToInfinityOption, IDrawingWithShowAngleOption, IRotatable
	{
		IPoint StartPoint { get; }
		IPoint EndPoint { get; }
		double Distance { get; set; }
	}
}
