/*
 * Maps an EnvironmentType to one of two fixed integers through a single shared converter.
 * TypedConvert holds the mapping, and Convert exposes it for direct calls that don't go through a
 * binding.
 */
using Core.Binding.Converters;
using Common.Domain.Account;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToAccountBackgroundIdConverter : ValueConverter<EnvironmentType, int>
    {
        /// <summary>
        /// The constructor is private, so this field is the only instance.
        /// </summary>
        public static readonly EnvironmentTypeToAccountBackgroundIdConverter Instance = new();

        private EnvironmentTypeToAccountBackgroundIdConverter()
        {
        }

        protected override int TypedConvert(EnvironmentType value, object? parameter)
        {
            // Any value other than Demo or Live throws ArgumentOutOfRangeException rather than
            // falling back to a default integer.
            return value switch
            {
                EnvironmentType.Demo => 2131165312,
                EnvironmentType.Live => 2131165313,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }

        /// <summary>
        /// Passes a null parameter, which TypedConvert never reads.
        /// </summary>
        public int Convert(EnvironmentType environmentType)
        {
            return TypedConvert(environmentType, null);
        }
    }
}
