/*
 * Remembers the last edited fan levels; SetLevels takes the price and time arrays together in one
 * call.
 */
using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciFan.Levels
{
	public interface ILastEditedFibonacciFanLevels
	{
		IDrawingLevel[] PriceLevels { get; }
		IDrawingLevel[] TimeLevels { get; }

		void SetLevels(IDrawingLevel[] priceLevels, IDrawingLevel[] timeLevels);
	}
}
