/*
 * Supplies the default level set for Fibonacci time-zones drawings and a container-exported holder
 * for the most recently edited levels. A new collection memento copies a static table of eighteen
 * enabled ratios into fresh level mementos. The class map persists only that level array.
 */
using System;
using System.Linq;
using Common.Domain.ChartObjects;
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciTimezones.Levels
{
    /// <summary>
    /// Exported under its interface. The wrapped memento arrives as a Lazy, so it is not
    /// constructed until its Value is first requested.
    /// </summary>
    [Export(typeof(ILastEditedFibonacciTimezonesLevels))]
    public class LastEditedFibonacciTimezonesLevels :
        LastEditedLevelsBase<FibonacciTimezonesLevelCollectionMemento>,
        ILastEditedFibonacciTimezonesLevels
    {
        public LastEditedFibonacciTimezonesLevels(Lazy<FibonacciTimezonesLevelCollectionMemento> memento)
            : base(memento)
        {
        }
    }

    public class FibonacciTimezonesLevelCollectionMemento : ILevelCollectionMemento
    {
        /// <summary>
        /// Eighteen ratios from 0 to 2.618, all enabled. The table is static and shared, so the
        /// constructor copies its values rather than handing these instances out.
        /// </summary>
        private static readonly DefaultDrawingLevel[] _defaultLevels =
        {
            new DefaultDrawingLevel(0.000, isEnabled: true),
            new DefaultDrawingLevel(0.114, isEnabled: true),
            new DefaultDrawingLevel(0.236, isEnabled: true),
            new DefaultDrawingLevel(0.382, isEnabled: true),
            new DefaultDrawingLevel(0.500, isEnabled: true),
            new DefaultDrawingLevel(0.618, isEnabled: true),
            new DefaultDrawingLevel(0.707, isEnabled: true),
            new DefaultDrawingLevel(0.764, isEnabled: true),
            new DefaultDrawingLevel(0.886, isEnabled: true),
            new DefaultDrawingLevel(1.000, isEnabled: true),
            new DefaultDrawingLevel(1.128, isEnabled: true),
            new DefaultDrawingLevel(1.236, isEnabled: true),
            new DefaultDrawingLevel(1.270, isEnabled: true),
            new DefaultDrawingLevel(1.382, isEnabled: true),
            new DefaultDrawingLevel(1.500, isEnabled: true),
            new DefaultDrawingLevel(1.618, isEnabled: true),
            new DefaultDrawingLevel(1.764, isEnabled: true),
            new DefaultDrawingLevel(2.618, isEnabled: true),
        };
        public FibonacciTimezonesLevelCollectionMemento()
        {
            // Each default becomes a new DrawingLevelMemento, so editing one collection's levels
            // never reaches the static table or another collection. For example, the 0.618 entry
            // yields Percentage 0.618 and IsDisplayed true.
            Levels = _defaultLevels
                .Select(level => new DrawingLevelMemento {Percentage = level.Value, IsDisplayed = level.IsEnabled})
                .ToArray();
        }
        public DrawingLevelMemento[] Levels { get; set; }
        
    }

    #region Mappers

    public class FibonacciTimezonesLevelCollectionMementoMap : ClassMap<FibonacciTimezonesLevelCollectionMemento>
    {
        public FibonacciTimezonesLevelCollectionMementoMap()
        {
            // Levels is the only mapped member; when the setter runs, the loaded array replaces
            // the defaults set by the constructor.
            MapAsCollection(nameof(FibonacciTimezonesLevelCollectionMemento.Levels),
                m => m.Levels,
                (m, value) => m.Levels = value);
        }
    }

    #endregion
}
