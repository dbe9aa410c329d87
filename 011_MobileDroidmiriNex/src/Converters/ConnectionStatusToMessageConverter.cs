using System;
using Core.Binding.Converters;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Converters;

/// <summary>
/// The text of the connection banner: nothing while connected, else what is missing (the internet or the server).
/// </summary>
public sealed class ConnectionStatusToMessageConverter : ValueConverter<ConnectionStatusType, string>
{
    public static readonly ConnectionStatusToMessageConverter Instance = new();

    protected override string TypedConvert(ConnectionStatusType value, object? parameter) => value switch
    {
        ConnectionStatusType.Connected => string.Empty,
        ConnectionStatusType.NoInternetConnection => MobileStrings.NoInternetConnection,
        ConnectionStatusType.NoConnectionWithCTrader => MobileStrings.ConnectionError,
        _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    };
}
