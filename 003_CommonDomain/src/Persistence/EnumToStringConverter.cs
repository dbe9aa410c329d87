/*
 * Converts between an enum value and its member name for the mapper. Convert writes the name, and
 * ConvertBack parses it back after rejecting strings that are not a defined member name.
 */
namespace Common.Domain.Persistence
{
    using System;
    using Core.Mapper.Converters;

    /// <summary>
    /// Converts an <see cref="Enum"/> to a <see cref="String"/>.
    /// </summary>
    /// <typeparam name="TEnum">The enum type to convert.</typeparam>
    public class EnumToStringConverter<TEnum> : TypeConverter<TEnum, string> where TEnum : struct
    {
        protected override string Convert(TEnum source)
        {
            // The struct constraint cannot limit TEnum to enums, so each direction checks at run
            // time and throws ArgumentException for any other struct type.
            if (!typeof(TEnum).IsEnum)
            {
                throw new ArgumentException(string.Format("Generic Type {0} must be a System.Enum", typeof(TEnum)));
            }

            return source.ToString();
        }

        protected override TEnum ConvertBack(string source)
        {
            if (!typeof(TEnum).IsEnum)
            {
                throw new ArgumentException(string.Format("Generic Type {0} must be a System.Enum", typeof(TEnum)));
            }

            // IsDefined needs an exact, case-sensitive member name, so a numeric string such as
            // "1" is rejected here even though Enum.Parse alone would accept it.
            if (!Enum.IsDefined(typeof(TEnum), source))
            {
                throw new ArgumentOutOfRangeException("source");
            }

            return (TEnum)Enum.Parse(typeof(TEnum), source);
        }
    }
}
