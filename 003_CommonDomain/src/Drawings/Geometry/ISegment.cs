/*
 * Generic pair of a start point and an end point of any point type.
 */
namespace Common.Domain.Drawings.Geometry
{
	public interface ISegment<T>
	{
		T StartPoint { get; }
		T EndPoint { get; }
	}
}
