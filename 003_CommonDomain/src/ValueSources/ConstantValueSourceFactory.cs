/*
 * Exported factory that wraps a fixed value in a ConstantValueSource for callers that depend on
 * the interface.
 */
using Core.Container.Attributes;

namespace Common.Domain.ValueSources
{
    [Export(typeof(IConstantValueSourceFactory))]
    public class ConstantValueSourceFactory : IConstantValueSourceFactory
    {
        public IValueSourcePerDependency<TValue> Create<TValue>(TValue value)
        {
            return new ConstantValueSource<TValue>(value);
        }
    }
}
