/*
 * Declares the Schiff pitchfork level collection memento, which adds nothing to
 * PitchforkLevelCollectionMemento, and maps its Levels property as a collection named "Levels" for
 * persistence.
 */
using Common.Domain.Drawings.Levels;
using Core.Mapper.Configuration;
 
namespace Common.Domain.Drawings.Pitchfork.Levels
{
    public class PitchforkSchiffLevelCollectionMemento : PitchforkLevelCollectionMemento
    {
    }

    public class PitchforkSchiffLevelCollectionMementoMap : ClassMap<PitchforkSchiffLevelCollectionMemento>
    {
        public PitchforkSchiffLevelCollectionMementoMap()
        {
            MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
        }
    }
}
