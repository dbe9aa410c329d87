/*
 * Supplies the default level list for Fibonacci arcs and the map that persists it. A new
 * collection memento starts as a copy of a fixed static table. The map stores and restores only
 * the Levels array, so a loaded array replaces the defaults entirely.
 */
using System.Linq;
using Common.Domain.ChartObjects;
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Core.Container.Attributes;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciArc.Levels
{
    public class FibonacciArcLevelCollectionMemento : ILevelCollectionMemento
    {
        /// <summary>
        /// Eighteen value and enabled pairs in ascending order; only 0.382, 0.5 and 0.618 start
        /// displayed.
        /// </summary>
        static readonly DefaultDrawingLevel[] _defaultLevels = new[]
        {
            new DefaultDrawingLevel(0.114, false),
            new DefaultDrawingLevel(0.236, false),
            new DefaultDrawingLevel(0.382, true),
            new DefaultDrawingLevel(0.5, true),
            new DefaultDrawingLevel(0.618, true),
            new DefaultDrawingLevel(0.707, false),
            new DefaultDrawingLevel(0.764, false),
            new DefaultDrawingLevel(0.786, false),
            new DefaultDrawingLevel(1, false),
            new DefaultDrawingLevel(1.07, false),
            new DefaultDrawingLevel(1.236, false),
            new DefaultDrawingLevel(1.5, false),
            new DefaultDrawingLevel(1.618, false),
            new DefaultDrawingLevel(1.764, false),
            new DefaultDrawingLevel(2.618, false),
            new DefaultDrawingLevel(3.618, false),
            new DefaultDrawingLevel(4.236, false),
            new DefaultDrawingLevel(4.618, false)
        };
        public FibonacciArcLevelCollectionMemento()
        {
            // Each instance gets new DrawingLevelMemento objects, so editing one collection's
            // levels never changes the static table or another instance.
            Levels = _defaultLevels.Select(level => new DrawingLevelMemento {Percentage = level.Value, IsDisplayed = level.IsEnabled}).ToArray();
        }

        public DrawingLevelMemento[] Levels { get; set; }
    }

    public class FibonacciArcLevelCollectionMementoMap : ClassMap<FibonacciArcLevelCollectionMemento>
    {
        public FibonacciArcLevelCollectionMementoMap()
        {
            this.MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
        }
    }
}
