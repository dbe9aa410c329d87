/*
 * Fibonacci arc drawing with levels, rotation, and a start point and an end point.
 */
using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciArc
{
	public interface IMainThreadFibonacciArc : IDrawingWithLevels, IRotatable
	{
		IPoint StartPoint { get; }
		IPoint EndPoint { get; }
	}
}
