/*
 * Gives Modified Schiff pitchforks their own memento type with the shared default levels.
 */
using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.Pitchfork.Levels
{
    public class PitchforkModifiedSchiffLevelCollectionMemento : PitchforkLevelCollectionMemento
    {
    }
}
