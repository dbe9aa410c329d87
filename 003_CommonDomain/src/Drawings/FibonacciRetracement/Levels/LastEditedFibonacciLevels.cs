/*
 * Registers one shared instance under the Fibonacci level interface, with all behaviour inherited.
 * The level memento comes wrapped in Lazy, so it is not created until something reads its Value.
 */
using Common.Domain.Drawings.Levels;
using Core.Container;
using Core.Container.Attributes;
using System;


namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    [Export(InstanceKind.SingleInstance, typeof(ILastEditedFibonacciLevels))]
    public class LastEditedFibonacciLevels : LastEditedLevelsBase<FibonacciLevelCollectionMemento>, ILastEditedFibonacciLevels
    {
        public LastEditedFibonacciLevels(Lazy<FibonacciLevelCollectionMemento> memento)
            : base(memento)
        {
        }
    }
}
