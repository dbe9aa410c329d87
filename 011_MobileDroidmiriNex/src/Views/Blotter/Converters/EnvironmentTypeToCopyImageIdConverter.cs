/*
 * Maps an EnvironmentType to a fixed integer, one per Demo and Live. CopyStrategyItemViewHolder
 * binds the result as its icon's background resource id through the shared instance.
 */
using Core.Binding.Converters;
using Common.Domain.Account;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToCopyImageIdConverter : ValueConverter<EnvironmentType, int>
    {
        public static readonly EnvironmentTypeToCopyImageIdConverter Instance = new();

        private EnvironmentTypeToCopyImageIdConverter()
        {
        }

        protected override int TypedConvert(EnvironmentType value, object? parameter)
        {
            // An unexpected environment throws ArgumentOutOfRangeException, which fails that
            // binding.
            return value switch
            {
                EnvironmentType.Demo => 2131165320,
                EnvironmentType.Live => 2131165321,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }
    }
}
