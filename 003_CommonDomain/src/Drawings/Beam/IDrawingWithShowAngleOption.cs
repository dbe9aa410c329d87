/*
 * Settable flag for drawings that can show their angle.
 */
namespace Common.Domain.Drawings.Beam
{
	public interface IDrawingWithShowAngleOption
	{
		bool ShowAngle { get; set; }
	}
}
