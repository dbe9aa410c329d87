/*
 * Picks one of two fixed integers for an EnvironmentType, one for Demo and one for Live. The
 * mapping is reached only through the shared static instance, because the constructor is private.
 * The converter parameter is not used.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using Core.Binding.Converters;
using Common.Domain.Account;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToCardTypeImageIdConverter : ValueConverter<EnvironmentType, int>
    {
        public static readonly EnvironmentTypeToCardTypeImageIdConverter Instance = new();
        
        private EnvironmentTypeToCardTypeImageIdConverter()
        {
        }

        protected override int TypedConvert(EnvironmentType value, object? parameter)
        {
            // Every value except Demo and Live throws ArgumentOutOfRangeException.
            return value switch
            {
                EnvironmentType.Demo => 2131165361,
                EnvironmentType.Live => 2131165362,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }
    }
}
