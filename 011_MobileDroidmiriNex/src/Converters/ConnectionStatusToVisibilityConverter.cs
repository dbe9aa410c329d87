/*
 * Decides whether a connection-status indicator is shown. It is hidden as Gone when connected and
 * Visible for either of the two no-connection statuses.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.Droid.miriNex.Converters;

public sealed class ConnectionStatusToVisibilityConverter : ValueConverter<ConnectionStatusType, ViewStates>
{
    private ConnectionStatusToVisibilityConverter()
    {
    }

    /// <summary>
    /// Any ConnectionStatusType value outside these three throws ArgumentOutOfRangeException.
    /// </summary>
    protected override ViewStates TypedConvert(ConnectionStatusType value, object? parameter) => value switch
    {
        ConnectionStatusType.Connected => ViewStates.Gone,
        ConnectionStatusType.NoInternetConnection or ConnectionStatusType.NoConnectionWithCTrader => ViewStates.Visible,
        _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    };

    /// <summary>
    /// Declared after the private constructor; it is the only instance of this converter.
    /// </summary>
    public static readonly ConnectionStatusToVisibilityConverter Instance = new();
}
