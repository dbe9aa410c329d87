/*
 * Fibonacci retracement drawing between two points, with levels, price labels and rotation.
 */
using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciRetracement
{
	public interface IMainThreadFibonacciRetracement : IDrawingWithLevels, IShowPrices, IRotatable
	{
		IPoint StartPoint { get; }
		IPoint EndPoint { get; }
	}
}
