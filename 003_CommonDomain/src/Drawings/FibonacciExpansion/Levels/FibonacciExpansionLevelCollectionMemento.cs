/*
 * Supplies the default Fibonacci expansion levels: a fixed table of ratios is copied into fresh
 * level mementos whenever an instance is built, and those mementos hold the editable state.
 */
using System.Linq;
using Common.Domain.ChartObjects;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;

namespace Common.Domain.Drawings.FibonacciExpansion.Levels
{
	public sealed class FibonacciExpansionLevelCollectionMemento:IRootMemento, ILevelCollectionMemento
	{
		/// <summary>
		/// Eighteen ratios from 0 to 3, nine of them shown by default; the second argument becomes
		/// IsDisplayed.
		/// </summary>
		private static readonly DefaultDrawingLevel[] _defaultLevels = new[]
		{
			new DefaultDrawingLevel(0.000, true),
			new DefaultDrawingLevel(0.114, false),
			new DefaultDrawingLevel(0.380, false),
			new DefaultDrawingLevel(0.500, false),
			new DefaultDrawingLevel(0.618, true),
			new DefaultDrawingLevel(0.707, false),
			new DefaultDrawingLevel(1.000, true),
			new DefaultDrawingLevel(1.128, false),
			new DefaultDrawingLevel(1.236, true),
			new DefaultDrawingLevel(1.270, false),
			new DefaultDrawingLevel(1.382, true),
			new DefaultDrawingLevel(1.500, true),
			new DefaultDrawingLevel(1.618, true),
			new DefaultDrawingLevel(1.764, true),
			new DefaultDrawingLevel(2.000, false),
			new DefaultDrawingLevel(2.500, false),
			new DefaultDrawingLevel(2.618, true),
			new DefaultDrawingLevel(3.000, false)
		};

		public FibonacciExpansionLevelCollectionMemento()
		{
			// Each instance gets new memento objects, so edits to Levels never reach the shared
			// static table; for example, 0.618 yields Percentage 0.618 with IsDisplayed true.
			Levels = _defaultLevels
				.Select(level => new DrawingLevelMemento
				{
					Percentage = level.Value,
					IsDisplayed = level.IsEnabled
				}).ToArray();
		}

		public DrawingLevelMemento[] Levels { get; set; }
	}
}
