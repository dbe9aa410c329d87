/*
 * Marks a main-thread beam as a trend line; adds no members.
 */
namespace Common.Domain.Drawings.Beam
{
	public interface IMainThreadTrendLine : IMainThreadBeam
	{
	}
}
