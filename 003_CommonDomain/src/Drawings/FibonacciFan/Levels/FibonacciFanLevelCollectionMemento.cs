/*
 * Supplies default Fibonacci fan levels for two axes, price and time, each copied from its own
 * static ratio table into fresh mementos on construction.
 */
using System.Linq;
using Common.Domain.ChartObjects;
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;

namespace Common.Domain.Drawings.FibonacciFan.Levels
{
	public class FibonacciFanLevelCollectionMemento:IRootMemento
	{
		/// <summary>
		/// Eleven ratios from 0 to 1; only 0.382, 0.5 and 0.618 are displayed by default.
		/// </summary>
		private static readonly DefaultDrawingLevel[] _defaultPriceLevels = new[]
		{
			new DefaultDrawingLevel(0.000, false),
			new DefaultDrawingLevel(0.114, false),
			new DefaultDrawingLevel(0.236, false),
			new DefaultDrawingLevel(0.250, false),
			new DefaultDrawingLevel(0.382, true),
			new DefaultDrawingLevel(0.500, true),
			new DefaultDrawingLevel(0.618, true),
			new DefaultDrawingLevel(0.707, false),
			new DefaultDrawingLevel(0.764, false),
			new DefaultDrawingLevel(0.786, false),
			new DefaultDrawingLevel(1.000, false)
		};

		/// <summary>
		/// The same eleven ratios as the price table, but every one starts hidden.
		/// </summary>
		private static readonly DefaultDrawingLevel[] _defaultTimeLevels = new[]
		{
			new DefaultDrawingLevel(0.000, false),
			new DefaultDrawingLevel(0.114, false),
			new DefaultDrawingLevel(0.236, false),
			new DefaultDrawingLevel(0.250, false),
			new DefaultDrawingLevel(0.382, false),
			new DefaultDrawingLevel(0.500, false),
			new DefaultDrawingLevel(0.618, false),
			new DefaultDrawingLevel(0.707, false),
			new DefaultDrawingLevel(0.764, false),
			new DefaultDrawingLevel(0.786, false),
			new DefaultDrawingLevel(1.000, false)
		};

		public FibonacciFanLevelCollectionMemento()
		{
			// Copying into new DrawingLevelMemento objects keeps later edits, such as those
			// LastEditedFibonacciFanLevels writes back, out of the static tables.
			PriceLevels = _defaultPriceLevels
				.Select(level => new DrawingLevelMemento
				{
					Percentage = level.Value,
					IsDisplayed = level.IsEnabled
				})
				.ToArray();

			TimeLevels = _defaultTimeLevels
				.Select(level => new DrawingLevelMemento
				{
					Percentage = level.Value,
					IsDisplayed = level.IsEnabled
				})
				.ToArray();
		}

		/// <summary>
		/// The setters are what FibonacciFanLevelCollectionMementoMap calls to replace these
		/// arrays.
		/// </summary>
		public DrawingLevelMemento[] PriceLevels { get; set; }
		public DrawingLevelMemento[] TimeLevels { get; set; }
	}
}
