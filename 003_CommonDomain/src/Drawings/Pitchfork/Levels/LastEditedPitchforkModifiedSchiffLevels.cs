/*
 * Registers one shared instance under ILastEditedPitchforkModifiedSchiffLevels. It hands
 * LastEditedLevelsBase a lazily created Modified Schiff level memento and adds nothing else.
 */
using System;
using Common.Domain.Drawings.Levels;
using Core.Container.Attributes;

namespace Common.Domain.Drawings.Pitchfork.Levels
{
    [Export(InstanceKind.Singleton, typeof(ILastEditedPitchforkModifiedSchiffLevels))]
    public class LastEditedPitchforkModifiedSchiffLevels : LastEditedLevelsBase<PitchforkModifiedSchiffLevelCollectionMemento>, ILastEditedPitchforkModifiedSchiffLevels
    {
        /// <summary>
        /// Lazy defers building the memento, and with it the default level array, until its Value
        /// is first read.
        /// </summary>
        public LastEditedPitchforkModifiedSchiffLevels(Lazy<PitchforkModifiedSchiffLevelCollectionMemento> memento) : base(memento)
        {
        }
    }
}
