/*
 * Settable flag for drawings whose lines can extend to infinity.
 */
namespace Common.Domain.Drawings.Beam
{
	public interface IDrawingWithExtendToInfinityOption
	{
		bool ExtendToInfinity { get; set; }
	}
}
