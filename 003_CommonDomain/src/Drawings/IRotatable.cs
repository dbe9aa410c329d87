/*
 * Drawings that can be rotated clockwise or counterclockwise.
 */
namespace Common.Domain.Drawings
{
	public interface IRotatable
	{
		void Rotate(RotationDirection rotationDirection);
	}
}
