/*
 * Marks a main-thread beam as a ray; adds no members.
 */
namespace Common.Domain.Drawings.Beam
{
	public interface IMainThreadRay : IMainThreadBeam
	{
	}
}
