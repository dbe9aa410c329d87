/*
 * Unsaved template for a Fibonacci expansion: it passes the shared drawing settings to the base
 * constructor and holds its own anchor points and price flag, with no memento behind them.
 */
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.FibonacciExpansion
{
	public sealed class MainThreadFibonacciExpansionPrototype : DrawingWithOpacityAndLevelsPrototypeBase, IMainThreadFibonacciExpansion
	{
		public MainThreadFibonacciExpansionPrototype(string symbolName, string instanceId, MagnetType magnetType, Color color, int opacity, int lineWidth, int lineDash, IDrawingLevel[] levels)
			: base(symbolName, instanceId, magnetType, color, opacity, lineWidth, lineDash, 60, levels)
		{
			APoint = new Point();
			BPoint = new Point();
			CPoint = new Point();
		}

		public override DrawingType DrawingType => DrawingType.FibonacciExpansion;
		/// <summary>
		/// Defaults to false, whereas a new FibonacciExpansionMemento starts with ShowPrices true.
		/// </summary>
		public bool ShowPrices { get; set; }
		public IPoint APoint { get; }
		public IPoint BPoint { get; }
		public IPoint CPoint { get; }
	}
}
