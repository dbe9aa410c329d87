/*
 * Tells the mapper to persist a Fibonacci expansion level collection by its Levels array under the
 * key "Levels", the same shape as the Fibonacci arc level map.
 */
using Common.Domain.ChartObjects;
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciExpansion.Levels
{
    public sealed class FibonacciExpansionLevelCollectionMementoMap : ClassMap<FibonacciExpansionLevelCollectionMemento>
    {
        public FibonacciExpansionLevelCollectionMementoMap()
        {
            this.MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
        }
    }
}
