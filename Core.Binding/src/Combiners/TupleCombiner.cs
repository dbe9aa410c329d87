/*
 * Pairs two bound values: the base Combine casts both inputs, and Convert wraps them with
 * Tuple.Create.
 */
using System;

namespace Core.Binding.Combiners
{
    /// <summary>Two bound values as one pair.</summary>
    public sealed class TupleCombiner<T1, T2> : ValueCombiner<T1, T2, Tuple<T1, T2>>
    {
        public static readonly TupleCombiner<T1, T2> Instance = new TupleCombiner<T1, T2>();

        protected override Tuple<T1, T2> Convert(T1 value1, T2 value2) => Tuple.Create(value1, value2);
    }
}
