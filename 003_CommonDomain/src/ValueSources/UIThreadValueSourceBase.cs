/*
 * Lazily computed, cached value bound to the UI thread kind. CalculateValue runs on the first read
 * after construction or after an invalidation. Dispose does nothing unless overridden.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public abstract class UIThreadValueSourceBase<TValue> : AbstractValueSource<TValue>
    {
        private TValue _value;
        private bool _wasValueCalculated;

        protected abstract TValue CalculateValue();

        protected UIThreadValueSourceBase()
            :base(ThreadKind.UI)
        {
            
        }
        
        public override TValue Value
        {
            get
            {
                if (!_wasValueCalculated)
                {
                    _value = CalculateValue();
                    _wasValueCalculated = true;
                }

                return _value;
            }
        }

        protected override void Invalidate()
        {
            // Clears the cache before the base invalidation, so any read from that point on
            // recalculates.
            _value = default(TValue);
            _wasValueCalculated = false;
            base.Invalidate();
        }
        
        public virtual void Dispose()
        {
        }
    }
}
