namespace Core.Mapper.Converters
{
    /// <summary>Converts a member's value to the form it is stored in, and back.</summary>
    public abstract class TypeConverter<TSource, TTarget>
    {
        public TTarget ToTarget(TSource source) => Convert(source);

        public TSource ToSource(TTarget target) => ConvertBack(target);

        protected abstract TTarget Convert(TSource source);

        protected abstract TSource ConvertBack(TTarget source);
    }
}
