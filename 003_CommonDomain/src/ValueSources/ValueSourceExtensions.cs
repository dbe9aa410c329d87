/*
 * Helpers that adapt any value source into a per-dependency or eager form.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public static class ValueSourceExtensions
    {
        public static IValueSourcePerDependency<TValue> AsPerDependency<TValue>(this IValueSource<TValue> valueSource)
        {
            // The wrapper's Dispose does nothing, so the wrapped source is not disposed through
            // it.
            return new ValueSourcePerDependencyDecorator<TValue>(valueSource);
        }

        public static IEagerValueSource<TValue> AsEager<TValue>(this IValueSource<TValue> valueSource,
                                                                ThreadKind threadKind = ThreadKind.Default)
        {
            // Per-dependency sources get the decorator that also disposes them on Dispose. Other
            // sources get the plain decorator, which only unsubscribes.
            if (valueSource is IValueSourcePerDependency<TValue> perDependencyValueSource)
                return new EagerValueSourcePerDependencyDecorator<TValue>(perDependencyValueSource, threadKind);
            return new EagerValueSourceDecorator<TValue>(valueSource, threadKind);
        }
    }
}
