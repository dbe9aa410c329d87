/*
 * Fibonacci fan drawing with separate price and time level arrays, price labels and rotation.
 * LevelsUpdated passes the fan itself.
 */
using Common.Domain.Drawings.Levels;
using System;

namespace Common.Domain.Drawings.FibonacciFan
{
	public interface IMainThreadFibonacciFan : IDrawingWithOpacity, IShowPrices, IRotatable
	{
		IPoint StartPoint { get; }
		IPoint EndPoint { get; }
		IDrawingLevel[] PriceLevels { get; }
		IDrawingLevel[] TimeLevels { get; }

		event Action<IMainThreadFibonacciFan> LevelsUpdated;
	}
}
