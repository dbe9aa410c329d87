/*
 * Live Fibonacci expansion drawing backed by a memento: the three anchor points wrap the memento's
 * point objects, and the price-label flag reads and writes the memento directly.
 */
using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciExpansion
{
	public sealed class MainThreadFibonacciExpansion : MainThreadDrawingWithOpacityAndLevels<FibonacciExpansionMemento>, IMainThreadFibonacciExpansion
	{
		public MainThreadFibonacciExpansion(FibonacciExpansionMemento memento, string originalDrawingId)
			: base(memento, originalDrawingId, 60)
		{
			APoint = new PointWithMemento(memento.APoint);
			BPoint = new PointWithMemento(memento.BPoint);
			CPoint = new PointWithMemento(memento.CPoint);
		}

		public IPoint CPoint { get; }
		public IPoint APoint { get; }
		public IPoint BPoint { get; }
		public bool ShowPrices
		{
			get => Memento.ShowPrices;
			set
			{
				// Returning early on an unchanged value keeps RaiseSettingsChanged from firing
				// when nothing changed.
				if (Memento.ShowPrices == value)
					return;

				Memento.ShowPrices = value;
				RaiseSettingsChanged();
			}
		}

		public override DrawingType DrawingType => DrawingType.FibonacciExpansion;
	}
}
