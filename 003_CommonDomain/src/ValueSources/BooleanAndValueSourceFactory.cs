/*
 * Exported factory offering two ways to build an AND-combined boolean source. Create accepts any
 * boolean sources and builds BooleanAndValueSource; CreateDisposing accepts only per-dependency
 * sources and builds DisposingBooleanAndValueSource.
 */
using Core.Container.Attributes;

namespace Common.Domain.ValueSources
{
    [Export(typeof(IBooleanAndValueSourceFactory))]
    public class BooleanAndValueSourceFactory : IBooleanAndValueSourceFactory
    {
        public IValueSourcePerDependency<bool> CreateDisposing(params IValueSourcePerDependency<bool>[] valueSources)
        {
            return new DisposingBooleanAndValueSource(valueSources);
        }

        public IValueSourcePerDependency<bool> Create(params IValueSource<bool>[] valueSources)
        {
            return new BooleanAndValueSource(valueSources);
        }
    }
}
