/*
 * Indexed read-only series of value-type items with a Count.
 */
namespace Common.Domain.DataSeries
{
	public interface IReadOnlyDataSeries<T> where T : struct
	{
		T this[int index] { get; }
		int Count { get; }
	}
}
