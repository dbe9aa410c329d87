using System.Collections.Generic;

namespace Common.Domain.ReferenceCounter
{
    /// <summary>
    /// Each counter builds values with the given factory, one per key.
    /// </summary>
    public interface IReferenceCounterFactory
    {
        /// <summary>
        /// itemsFactory produces the value for a key that has no value yet.
        /// </summary>
        IReferenceCounter<TKey, TValue> Create<TKey, TValue>(System.Func<TKey, TValue> itemsFactory);
    }
    
    /// <typeparam name="TKey">Value unique identifier.</typeparam>
    /// <typeparam name="TValue">Reference counted value.</typeparam>
    public interface IReferenceCounter<TKey, out TValue>
    {
        IEnumerable<TValue> Values { get; }
        IReadOnlyCollection<TKey> Keys { get; }

        /// <summary>
        /// Create and return an IRW instance, which must be disposed after use.
        /// </summary>
        IRW<TValue> GetOrCreate(TKey key);

        /// <summary>
        /// Returns existing value or null.
        /// </summary>
        TValue TryGetExistingValue(TKey key);
    }
}
