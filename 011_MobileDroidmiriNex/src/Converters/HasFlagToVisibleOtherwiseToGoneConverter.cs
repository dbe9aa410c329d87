/*
 * Shows a view when the bound enum value contains the flag given as the converter parameter, and
 * collapses it otherwise. ConvertStatic runs the same test without a binding.
 */
namespace Mobile.Droid.miriNex.Converters
{
    using System;
    using Android.Views;
    using Core.Binding.Converters;
    using Core.Framework.Extension.Extensions;

    public sealed class HasFlagToVisibleOtherwiseToGoneConverter : ValueConverter<object, ViewStates>
    {
        public const string BindingName = "Visibility";

        public static readonly HasFlagToVisibleOtherwiseToGoneConverter Instance = new();

        private HasFlagToVisibleOtherwiseToGoneConverter()
        {
        }

        protected override ViewStates TypedConvert(object? value, object? parameter)
        {
            return ConvertStatic(value, parameter.NotNull(null));
        }

        public static ViewStates ConvertStatic(
            object value,
            object flag)
        {
            // Enum.HasFlag throws ArgumentException when the two enum types differ. For example,
            // Read|Write with flag Write gives Visible. A zero flag is always contained, so it
            // always gives Visible.
            return ((Enum) value).HasFlag((Enum) flag)
                ? ViewStates.Visible
                : ViewStates.Gone;
        }
    }
}
