/*
 * Maps a nullable EnvironmentType to a nullable integer through one shared instance: Demo and Live
 * each get a fixed value. A null input passes through as null.
 */
#nullable enable

using Core.Binding.Converters;
using Common.Domain.Account;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToBlotterPositionModifiedImageIdConverter : ValueConverter<EnvironmentType?, int?>
    {
        public static readonly EnvironmentTypeToBlotterPositionModifiedImageIdConverter Instance = new();

        private EnvironmentTypeToBlotterPositionModifiedImageIdConverter()
        {
        }

        protected override int? TypedConvert(EnvironmentType? value, object? parameter)
        {
            // Null is handled before the switch, so the switch only sees real enum values.
            if (value is null)
            {
                return null;
            }

            // Values other than Demo or Live throw ArgumentOutOfRangeException, even though null
            // was accepted above.
            return value switch
            {
                EnvironmentType.Demo => 2131165328,
                EnvironmentType.Live => 2131165329,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };
        }
    }
}
