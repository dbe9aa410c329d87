using System;

namespace Core.Mapper.Converters
{
    /// <summary>A type converter without its type arguments, as a member map applies it.</summary>
    public interface ITypeConverter
    {
        Type TargetType { get; }
        object ToTarget(object source);
        object ToSource(object target);
    }


    /// <summary>Converts a member's value to the form it is stored in, and back.</summary>
    public abstract class TypeConverter<TSource, TTarget> : ITypeConverter
    {
        Type ITypeConverter.TargetType => typeof(TTarget);

        object ITypeConverter.ToTarget(object source) => Convert((TSource)source);

        object ITypeConverter.ToSource(object target) => ConvertBack((TTarget)target);

        public TTarget ToTarget(TSource source) => Convert(source);

        public TSource ToSource(TTarget target) => ConvertBack(target);

        protected abstract TTarget Convert(TSource source);

        protected abstract TSource ConvertBack(TTarget source);
    }
}

namespace Core.Mapper.Converters
{
    /// <summary>Stores an enum as its integer value.</summary>
    public sealed class EnumToIntConverter<TEnum> : TypeConverter<TEnum, int> where TEnum : struct, Enum
    {
        protected override int Convert(TEnum source) => System.Convert.ToInt32(source);

        protected override TEnum ConvertBack(int source) => (TEnum)Enum.ToObject(typeof(TEnum), source);
    }
}
