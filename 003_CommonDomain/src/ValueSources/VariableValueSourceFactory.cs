/*
 * Creates variable value sources with the given initial value, always on the default thread kind.
 */
using Core.Container.Attributes;

namespace Common.Domain.ValueSources
{
    [Export(typeof(IVariableValueSourceFactory))]
    public class VariableValueSourceFactory : IVariableValueSourceFactory
    {
        public IVariableValueSource<TValue> Create<TValue>(TValue initialValue = default)
        {
            return new VariableValueSource<TValue>(initialValue);
        }
    }
}
