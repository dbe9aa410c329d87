/*
 * Turns an app kind into the drawable resource id of its icon, used through the static Instance.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Common.Domain.Services.App;

namespace Mobile.Droid.miriNex.Converters;

public sealed class AppKindToImageIdConverter : ValueConverter<AppKind, int>
{
    public static readonly AppKindToImageIdConverter Instance = new();

    protected override int TypedConvert(AppKind value, object? parameter)
    {
        // Trade, Copy, Chat and Blotter use the bottom-menu icon set, while FundsManagement uses a
        // funds icon. Any unlisted kind throws ArgumentOutOfRangeException.
        return value switch
        {
            AppKind.Trade => Resource.Drawable.ic_bottom_menu_trade,
            AppKind.Copy => Resource.Drawable.ic_bottom_menu_copy,
            AppKind.Chat => Resource.Drawable.ic_bottom_menu_chat,
            AppKind.Blotter => Resource.Drawable.ic_bottom_menu_blotter,
            AppKind.FundsManagement => Resource.Drawable.ic_funds_18dp,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
