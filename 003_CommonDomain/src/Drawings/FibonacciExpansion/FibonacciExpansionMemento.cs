/*
 * Persisted state of a Fibonacci expansion drawing: three anchor points, each created non-null,
 * plus a price-label flag that the constructor turns on.
 */
using Common.Domain.Drawings.Magnet;
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.FibonacciExpansion
{
	public sealed class FibonacciExpansionMemento : DrawingMementoWithOpacityAndLevels
	{
		public PointMemento APoint { get; set; } = new PointMemento();
		public PointMemento BPoint { get; set; } = new PointMemento();
		public PointMemento CPoint { get; set; } = new PointMemento();

		public FibonacciExpansionMemento()
		{
			ShowPrices = true;
		}

		public bool ShowPrices { get; set; }
	}
}
