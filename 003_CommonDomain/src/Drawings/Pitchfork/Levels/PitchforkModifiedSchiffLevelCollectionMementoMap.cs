/*
 * Tells the mapper to persist the Modified Schiff pitchfork level collection by mapping its Levels
 * property as a collection named "Levels".
 */
using Common.Domain.Drawings.Levels;
using Core.Mapper.Configuration;
 
namespace Common.Domain.Drawings.Pitchfork.Levels
{
    public class PitchforkModifiedSchiffLevelCollectionMementoMap : ClassMap<PitchforkModifiedSchiffLevelCollectionMemento>
    {
        public PitchforkModifiedSchiffLevelCollectionMementoMap()
        {
            MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
        }
    }
}
