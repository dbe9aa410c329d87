/*
 * Registers one shared instance that tracks last-edited Fibonacci arc levels, passing a lazily
 * created level collection memento to the common base class.
 */
using Common.Domain.Drawings.Levels;
using Core.Container.Attributes;
using System;

namespace Common.Domain.Drawings.FibonacciArc.Levels
{
    [Export(InstanceKind.SingleInstance, typeof(ILastEditedFibonacciArcLevels))]
    public class LastEditedFibonacciArcLevels : LastEditedLevelsBase<FibonacciArcLevelCollectionMemento>, ILastEditedFibonacciArcLevels
    {
        public LastEditedFibonacciArcLevels(Lazy<FibonacciArcLevelCollectionMemento> memento)
            : base(memento)
        { }
    }
}
