/*
 * Combines several view model values into one. The untyped Combine takes an object array, and each
 * generic subclass casts positions 0, 1 (and 2) with Arg before calling its own typed Convert.
 */
namespace Core.Binding.Combiners
{
    /// <summary>
    /// Makes one view value out of several view model values.
    /// </summary>
    public abstract class ValueCombiner
    {
        /// <summary>
        /// With an internal constructor, only types in this assembly can derive directly from this
        /// class.
        /// </summary>
        internal ValueCombiner()
        {
        }

        internal abstract object Combine(object[] values);

        /// <summary>
        /// A value that is not a T, including null, becomes default(T) instead of throwing; for
        /// example, a string given for int gives 0.
        /// </summary>
        internal static T Arg<T>(object value) => value is T typed ? typed : default;
    }

    public abstract class ValueCombiner<T1, T2, TOut> : ValueCombiner
    {
        /// <summary>
        /// The values array needs at least two elements, or indexing throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal sealed override object Combine(object[] values) => Convert(Arg<T1>(values[0]), Arg<T2>(values[1]));

        protected abstract TOut Convert(T1 value1, T2 value2);
    }

    public abstract class ValueCombiner<T1, T2, T3, TOut> : ValueCombiner
    {
        internal sealed override object Combine(object[] values) => Convert(Arg<T1>(values[0]), Arg<T2>(values[1]), Arg<T3>(values[2]));

        protected abstract TOut Convert(T1 value1, T2 value2, T3 value3);
    }
}
