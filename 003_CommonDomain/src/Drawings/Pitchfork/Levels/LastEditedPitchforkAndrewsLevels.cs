/*
 * Registers one shared instance under ILastEditedPitchforkAndrewsLevels. It hands
 * LastEditedLevelsBase a lazily created Andrews level memento and adds no behaviour of its own.
 */
using System;
using Common.Domain.Drawings.Levels;
using Core.Container.Attributes;

namespace Common.Domain.Drawings.Pitchfork.Levels
{
    [Export(InstanceKind.Singleton, typeof(ILastEditedPitchforkAndrewsLevels))]
    public class LastEditedPitchforkAndrewsLevels : LastEditedLevelsBase<PitchforkAndrewsLevelCollectionMemento>, ILastEditedPitchforkAndrewsLevels
    {
        public LastEditedPitchforkAndrewsLevels(Lazy<PitchforkAndrewsLevelCollectionMemento> memento) : base(memento)
        {
        }
    }
}
