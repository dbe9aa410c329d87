/*
 * Shows a view when a status button reports Refreshed and collapses it to Gone while Pending. Any
 * other status throws instead of falling back to a default visibility.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class StatusButtonStatusToVisibleConverter : ValueConverter<StatusButtonStatus, ViewStates>
    {
        public static readonly StatusButtonStatusToVisibleConverter Instance = new StatusButtonStatusToVisibleConverter();

        StatusButtonStatusToVisibleConverter()
        {
        }

        protected override ViewStates TypedConvert(StatusButtonStatus value, object parameter)
        {
            switch (value)
            {
                case StatusButtonStatus.Pending:
                    return ViewStates.Gone;

                case StatusButtonStatus.Refreshed:
                    return ViewStates.Visible;

                default:
                    // Any value outside Pending and Refreshed, such as an integer cast to the
                    // enum, ends here with that value in the exception.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
