/*
 * Fibonacci expansion drawing placed by three points, A, B and C, with levels and price labels.
 */
using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciExpansion
{
	public interface IMainThreadFibonacciExpansion : IDrawingWithLevels, IShowPrices
	{
		IPoint APoint { get; }
		IPoint BPoint { get; }
		IPoint CPoint { get; }
	}
}
