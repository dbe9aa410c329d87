/*
 * Maps a nullable EnvironmentType to a nullable integer, with a fixed value each for Demo and
 * Live, through a single shared instance. Unlike the non-nullable converters, a missing
 * environment is a valid input.
 */
#nullable enable

using Core.Binding.Converters;
using Common.Domain.Account;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToBlotterPositionClosedImageIdConverter : ValueConverter<EnvironmentType?, int?>
    {
        public static readonly EnvironmentTypeToBlotterPositionClosedImageIdConverter Instance = new();

        private EnvironmentTypeToBlotterPositionClosedImageIdConverter()
        {
        }

        protected override int? TypedConvert(EnvironmentType? value, object? parameter)
        {
            // A null environment gives null instead of throwing.
            if (value is null)
            {
                return null;
            }

            // Non-null values other than Demo or Live still throw ArgumentOutOfRangeException.
            return value switch
            {
                EnvironmentType.Demo => 2131165326,
                EnvironmentType.Live => 2131165327,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }
    }
}
