/*
 * Maps a tab toolbar item kind to the drawable id of its toolbar menu icon, through a shared
 * instance. It covers MarketWatchLorrorix and OpenChart, which the tab converter rejects. It
 * throws ArgumentException for many kinds the tab converter accepts, such as NewPosition, Quotes
 * or Profile.
 */
using System;
using Core.Binding.Converters;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ToolbarMenuItemKindToImageConverter : ValueConverter<TabToolbarItemKind, int>
    {
        public static readonly ToolbarMenuItemKindToImageConverter Instance = new ToolbarMenuItemKindToImageConverter();

        ToolbarMenuItemKindToImageConverter()
        {
        }

        protected override int TypedConvert(TabToolbarItemKind toolbarItemKind, object parameter)
        {
            switch (toolbarItemKind)
            {
                case TabToolbarItemKind.Total30:
                    return Resource.Drawable.ic_plus_26px;
                case TabToolbarItemKind.MarketWatchLorrorix:
                    return Resource.Drawable.ic_booklet_26px;
                // MarketWatchLorrorix2 and MarketWatch share the eye icon, while
                // MarketWatchLorrorix gets its own.
                case TabToolbarItemKind.MarketWatchLorrorix2:
                case TabToolbarItemKind.MarketWatch:
                    return Resource.Drawable.ic_eye_24px;
                case TabToolbarItemKind.YaccountInformation:
                    return Resource.Drawable.ic_account_26px;
                case TabToolbarItemKind.Total31:
                    return Resource.Drawable.ic_book_24px;
                case TabToolbarItemKind.Media:
                    return Resource.Drawable.ic_bars_26px;
                case TabToolbarItemKind.OpenChart:
                    return Resource.Drawable.ic_position_26px;
                case TabToolbarItemKind.Settings:
                    return Resource.Drawable.ic_gear_24px;
                default:
                    // For example, NewPosition works in the tab converter but lands here and
                    // throws with the message "NewPosition".
                    throw new ArgumentException(toolbarItemKind.ToString());
            }
        }
    }
}
