/*
 * Turns a source held inside an IRW into a cached, per-dependency value source. The wrapped
 * source's invalidations are forwarded as invalidations of this one. Disposal unsubscribes, then
 * disposes the IRW holder.
 */
using Core.Framework.Extension.Threading;
using Common.Domain.ReferenceCounter;

namespace Common.Domain.ValueSources
{
    public class RwValueSource<T> : ValueSourcePerDependency<T>,
                                    IInvalidatedEventListener
    {
        private readonly IRW<IValueSource<T>> _rwValueSource;

        public RwValueSource(IRW<IValueSource<T>> rwValueSource)
            : base(ThreadKind.Default)
        {
            _rwValueSource = rwValueSource;
            _rwValueSource.Value.InvalidatedEvent.AddListener(this, true);
        }

        public void OnInvalidated()
        {
            Invalidate();
        }

        protected override T CalculateValue()
        {
            // Reads through the holder each time. ValueSource caches the result until the next
            // invalidation.
            return _rwValueSource.Value.Value;
        }

        public override void Dispose()
        {
            // Unsubscribes while the holder is still usable, then disposes it.
            _rwValueSource.Value.InvalidatedEvent.RemoveListener(this);
            _rwValueSource.Dispose();
            base.Dispose();
        }
    }
}
