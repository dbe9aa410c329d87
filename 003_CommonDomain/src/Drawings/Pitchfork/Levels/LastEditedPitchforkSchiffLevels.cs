/*
 * Registers one shared instance under ILastEditedPitchforkSchiffLevels. It hands
 * LastEditedLevelsBase a lazily created Schiff level memento and adds no behaviour of its own.
 */
using System;
using Common.Domain.Drawings.Levels;
using Core.Container.Attributes;

namespace Common.Domain.Drawings.Pitchfork.Levels
{
    [Export(InstanceKind.Singleton, typeof(ILastEditedPitchforkSchiffLevels))]
    public class LastEditedPitchforkSchiffLevels : LastEditedLevelsBase<PitchforkSchiffLevelCollectionMemento>, ILastEditedPitchforkSchiffLevels
    {
        public LastEditedPitchforkSchiffLevels(Lazy<PitchforkSchiffLevelCollectionMemento> memento) : base(memento)
        {
        }
    }
}
