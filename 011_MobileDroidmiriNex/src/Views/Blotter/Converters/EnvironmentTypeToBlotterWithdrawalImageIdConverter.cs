/*
 * Converts an EnvironmentType into one of two fixed integers, Demo and Live each having their own.
 * The single static instance is the only way to reach it, and the converter parameter is ignored.
 */
using Core.Binding.Converters;
using Common.Domain.Account;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToBlotterWithdrawalImageIdConverter : ValueConverter<EnvironmentType, int>
    {
        public static readonly EnvironmentTypeToBlotterWithdrawalImageIdConverter Instance = new();

        private EnvironmentTypeToBlotterWithdrawalImageIdConverter()
        {
        }

        protected override int TypedConvert(EnvironmentType value, object? parameter)
        {
            // Unknown environments throw ArgumentOutOfRangeException rather than defaulting to
            // either integer.
            return value switch
            {
                EnvironmentType.Demo => 2131165876,
                EnvironmentType.Live => 2131165877,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }
    }
}
