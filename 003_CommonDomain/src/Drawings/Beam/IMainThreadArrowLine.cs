/*
 * Marks a main-thread beam as an arrow line; adds no members.
 */
namespace Common.Domain.Drawings.Beam
{
	public interface IMainThreadArrowLine : IMainThreadBeam
	{
	}
}
