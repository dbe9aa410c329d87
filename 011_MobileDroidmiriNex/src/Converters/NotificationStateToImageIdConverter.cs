/*
 * Maps each popup notification state to an integer id. Success and Partial share one id, and any
 * other value throws.
 */
namespace Mobile.Droid.miriNex.Converters;

using System;
using Core.Binding.Converters;
using Common.Domain.PopupNotifications;

public sealed class NotificationStateToImageIdConverter : ValueConverter<PopupNotificationState, int>
{
    public static readonly NotificationStateToImageIdConverter Instance = new();

    protected override int TypedConvert(PopupNotificationState value, object? parameter)
    {
        return Convert(value);
    }

    private static int Convert(PopupNotificationState value)
    {
        // An unlisted value, such as an integer cast to the enum, throws
        // ArgumentOutOfRangeException instead of getting a fallback id.
        return value switch
        {
            PopupNotificationState.InProgress => 2131165872,
            PopupNotificationState.Success => 2131165871,
            PopupNotificationState.Partial => 2131165871,
            PopupNotificationState.Error => 2131166013,
            PopupNotificationState.Information => 2131165880,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
        };
    }
}
