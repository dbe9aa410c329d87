/*
 * Registers one shared instance that tracks last-edited Fibonacci expansion levels. It hands a
 * lazily created expansion level collection memento to the common base and adds nothing else.
 */
using Common.Domain.Drawings.Levels;
using System;
using Core.Container.Attributes;

namespace Common.Domain.Drawings.FibonacciExpansion.Levels
{
    [Export(InstanceKind.SingleInstance, typeof(ILastEditedFibonacciExpansionLevels))]
    public sealed class LastEditedFibonacciExpansionLevels : LastEditedLevelsBase<FibonacciExpansionLevelCollectionMemento>, ILastEditedFibonacciExpansionLevels
    {
        public LastEditedFibonacciExpansionLevels(Lazy<FibonacciExpansionLevelCollectionMemento> memento) : base(memento)
        {
        }
    }
}
