/*
 * Fibonacci time zones drawing between two points, with levels and rotation.
 */
using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciTimezones
{
	public interface IMainThreadFibonacciTimezones : IDrawingWithLevels, IRotatable
	{
		IPoint StartPoint { get; }
		IPoint EndPoint { get; }
	}
}
