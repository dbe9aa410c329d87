/*
 * Eager decorator that also owns its inner per-dependency source and disposes it.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public class EagerValueSourcePerDependencyDecorator<TValue> : EagerValueSourceDecorator<TValue>
    {
        public EagerValueSourcePerDependencyDecorator(IValueSourcePerDependency<TValue> innerValueSource,
                                                      ThreadKind threadKind = ThreadKind.Default)
            : base(innerValueSource, threadKind)
        {
        }

        /// <summary>
        /// The cast always holds, because the constructor accepts only per-dependency sources. The
        /// inner source is disposed first, then the base unsubscribes.
        /// </summary>
        public override void Dispose()
        {
            ((IValueSourcePerDependency<TValue>)InnerValueSource).Dispose();
            base.Dispose();
        }
    }
}
