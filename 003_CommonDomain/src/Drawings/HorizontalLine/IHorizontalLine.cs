/*
 * Horizontal line drawing with a nullable, settable price and a change event.
 */
using System;

namespace Common.Domain.Drawings.HorizontalLine
{
	public interface IHorizontalLine : IMainThreadDrawing
	{
		double? Price { get; set; }

		event Action PriceChanged;
	}
}
