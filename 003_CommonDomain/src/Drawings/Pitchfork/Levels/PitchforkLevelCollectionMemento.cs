/*
 * Abstract base for the pitchfork level mementos. Each new instance starts with 17 levels built
 * from one fixed default table. Each entry is copied into a new DrawingLevelMemento, so editing
 * one instance's levels changes neither the table nor any other instance.
 */
using System.Linq;
using Common.Domain.ChartObjects;
using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.Pitchfork.Levels
{
    public abstract class PitchforkLevelCollectionMemento : ILevelCollectionMemento
    {
        /// <summary>
        /// Ratios are in ascending order, and only 1.0 is displayed by default; the other 16 start
        /// hidden.
        /// </summary>
        private static readonly DefaultDrawingLevel[] _defaultLevels = new[]
            {
                new DefaultDrawingLevel(0.114, false),
                new DefaultDrawingLevel(0.236,false),
                new DefaultDrawingLevel(0.382, false),
                new DefaultDrawingLevel(0.5, false),
                new DefaultDrawingLevel(0.618, false),
                new DefaultDrawingLevel(0.707,false),
                new DefaultDrawingLevel(0.764,false),
                new DefaultDrawingLevel(0.886,false),
                new DefaultDrawingLevel(1d, true),
                new DefaultDrawingLevel(1.128, false),
                new DefaultDrawingLevel(1.236,false),
                new DefaultDrawingLevel(1.27,false),
                new DefaultDrawingLevel(1.382,false),
                new DefaultDrawingLevel(1.5,false),
                new DefaultDrawingLevel(1.618,false),
                new DefaultDrawingLevel(1.764,false),
                new DefaultDrawingLevel(2.618,false),
            };

        protected PitchforkLevelCollectionMemento()
        {
            // For example, the entry (0.618, false) becomes Percentage 0.618 with IsDisplayed
            // false. Because Levels is settable, a mapper can replace the defaults wholesale after
            // construction.
            Levels = _defaultLevels.Select(level => new DrawingLevelMemento
            {
                Percentage = level.Value,
                IsDisplayed = level.IsEnabled
            }).ToArray();
        }

        public DrawingLevelMemento[] Levels { get; set; }
    }
}
