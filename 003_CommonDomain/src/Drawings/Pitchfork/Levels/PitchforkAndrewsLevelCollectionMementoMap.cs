/*
 * Persists the Andrews level memento's Levels array as a collection named "Levels", reading and
 * writing it through the property.
 */
using System.Linq.Expressions;
using Common.Domain.Drawings.Levels;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.Pitchfork.Levels
{
    public class PitchforkAndrewsLevelCollectionMementoMap : ClassMap<PitchforkAndrewsLevelCollectionMemento>
    {
        public PitchforkAndrewsLevelCollectionMementoMap()
        {
            MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
        }
    }
}
