/*
 * Base for lazily cached value sources. CalculateValue runs once, and the result is reused until
 * Invalidate clears it.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public abstract class ValueSource<TValue> : AbstractValueSource<TValue>
    {
        private TValue _value;
        private bool _wasValueCalculated;

        protected ValueSource(ThreadKind threadKind = ThreadKind.Default)
            : base(threadKind)
        {
        }

        public override TValue Value
        {
            get
            {
                // Checks the calling thread on every read, cached or not.
                Core.Framework.Extension.Threading.Asserts.ThreadAssert.AlwaysThreadIs(ThreadKind);
                if (!_wasValueCalculated)
                {
                    _value = CalculateValue();
                    _wasValueCalculated = true;
                }

                return _value;
            }
        }

        protected abstract TValue CalculateValue();

        protected override void Invalidate()
        {
            // Resets the cache before the base invalidation, so a read made during or after it
            // recalculates.
            _value = default;
            _wasValueCalculated = false;
            base.Invalidate();
        }
    }
}
