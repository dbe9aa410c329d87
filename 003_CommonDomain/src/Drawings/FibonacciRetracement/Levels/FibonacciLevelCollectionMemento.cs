/*
 * Holds the level list for a Fibonacci retracement, seeded from a fixed default table, and maps
 * that list for persistence under a single collection key. The constructor copies each default
 * into a new DrawingLevelMemento. Each instance therefore owns its own level objects, and editing
 * them leaves the shared table unchanged.
 */
using Common.Domain.ChartObjects;
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;
using System.Linq;


namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    public class FibonacciLevelCollectionMemento : IRootMemento, ILevelCollectionMemento
    {
        /// <summary>
        /// Each entry pairs a ratio with whether it starts displayed. Five of the eighteen are on
        /// by default: 0, 0.382, 0.5, 0.618 and 1.
        /// </summary>
        private static readonly DefaultDrawingLevel[] _defaultLevels = new[]
        {
                new DefaultDrawingLevel(0, true),
                new DefaultDrawingLevel(0.114, false),
                new DefaultDrawingLevel(0.236, false),
                new DefaultDrawingLevel(0.382, true),
                new DefaultDrawingLevel(0.5, true),
                new DefaultDrawingLevel(0.618, true),
                new DefaultDrawingLevel(0.707, false),
                new DefaultDrawingLevel(0.764, false),
                new DefaultDrawingLevel(0.886, false),
                new DefaultDrawingLevel(1.000, true),
                new DefaultDrawingLevel(1.128, false),
                new DefaultDrawingLevel(1.236, false),
                new DefaultDrawingLevel(1.27, false),
                new DefaultDrawingLevel(1.382, false),
                new DefaultDrawingLevel(1.5, false),
                new DefaultDrawingLevel(1.618, false),
                new DefaultDrawingLevel(1.764, false),
                new DefaultDrawingLevel(2.618, false),
        };

        public FibonacciLevelCollectionMemento()
        {
            // For example, the entry (0.382, true) becomes a memento with Percentage 0.382 and
            // IsDisplayed true. ToArray keeps the table order, so Levels starts with 18 elements.
            Levels = _defaultLevels
                .Select(level => new DrawingLevelMemento
                {
                    Percentage = level.Value,
                    IsDisplayed = level.IsEnabled
                })
                .ToArray();
        }

        public DrawingLevelMemento[] Levels { get; set; }
    }


    public class FibonacciLevelCollectionMementoMap : ClassMap<FibonacciLevelCollectionMemento>
    {
        public FibonacciLevelCollectionMementoMap()
        {
            MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
        }
    }
}
