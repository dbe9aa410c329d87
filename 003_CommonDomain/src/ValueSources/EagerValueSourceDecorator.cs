/*
 * Wraps another value source, subscribes to its Invalidated, and keeps a cached copy of its value.
 * When the inner source is invalidated, it reads the new value at once and invalidates itself only
 * if the value really differs.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public class EagerValueSourceDecorator<TValue> : AbstractValueSource<TValue>,
                                                     IEagerValueSource<TValue>,
                                                     IValueSourcePerDependency<TValue>
    {
        private TValue _value;

        public EagerValueSourceDecorator(IValueSource<TValue> innerValueSource,
                                         ThreadKind threadKind = ThreadKind.Default)
            : base(threadKind)
        {
            InnerValueSource = innerValueSource;
            InnerValueSource.Invalidated += OnInnerValueSourceInvalidated;
            // Initial snapshot, so the first inner invalidation has a value to compare against.
            _value = innerValueSource.Value;
        }

        protected IValueSource<TValue> InnerValueSource { get; }

        public override TValue Value => GetValue();

        private void OnInnerValueSourceInvalidated()
        {
            // Reads the inner value at invalidation time, so the comparison happens now rather
            // than on the next read.
            SetValue(InnerValueSource.Value);
        }

        private TValue GetValue()
        {
            // Every read goes through to the inner source and refreshes the cache. A later
            // invalidation then compares against the last value seen.
            _value = InnerValueSource.Value;
            return _value;
        }

        private void SetValue(TValue value)
        {
            // The static object.Equals handles null on either side; value types are boxed for the
            // comparison.
            if (Equals(_value, value))
                return;

            _value = value;
            Invalidate();
        }

        public virtual void Dispose()
        {
            // Only unsubscribes; the inner source is not disposed here.
            InnerValueSource.Invalidated -= OnInnerValueSourceInvalidated;
        }
    }
}
