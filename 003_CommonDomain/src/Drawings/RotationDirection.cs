/*
 * The two directions that IRotatable.Rotate accepts.
 */
namespace Common.Domain.Drawings
{
	public enum RotationDirection
	{
		Counterclockwise,
		Clockwise
	}
}
