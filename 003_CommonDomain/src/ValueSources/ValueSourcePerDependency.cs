/*
 * ValueSource with an empty, overridable Dispose, so subclasses such as RwValueSource can release
 * what they hold.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public abstract class ValueSourcePerDependency<TValue> : ValueSource<TValue>,
                                                             IValueSourcePerDependency<TValue>
    {
        protected ValueSourcePerDependency(ThreadKind threadKind = ThreadKind.Default)
            : base(threadKind)
        {

        }

        public virtual void Dispose()
        {
        }
    }
}
