/*
 * Registers IsShown with the mapper under its nameof key, using lambdas to get and set it.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Persistence
{
    public class ChartTutorialMementoMap : ClassMap<ChartTutorialMemento>
    {
        public ChartTutorialMementoMap()
        {
            Map(nameof(ChartTutorialMemento.IsShown), p => p.IsShown, (p, value) => p.IsShown = value);
        }
    }
}
