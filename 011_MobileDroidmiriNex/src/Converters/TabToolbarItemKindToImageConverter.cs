/*
 * Maps a tab toolbar item kind to the drawable resource id of its tab icon, through a shared
 * instance. Several kinds share one icon, and a kind without a case throws ArgumentException.
 * ToolbarMenuItemKindToImageConverter maps the same enum for menu icons with a different set of
 * cases, so moving an item between tab and menu means checking both switches.
 */
using System;
using Core.Binding.Converters;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TabToolbarItemKindToImageConverter : ValueConverter<TabToolbarItemKind, int>
    {
        public static readonly TabToolbarItemKindToImageConverter Instance = new TabToolbarItemKindToImageConverter();
        
        TabToolbarItemKindToImageConverter(){}
        
        /// <summary>
        /// The result is a resource id, not a drawable; the binding target must load it. The
        /// parameter is ignored.
        /// </summary>
        protected override  int TypedConvert(TabToolbarItemKind toolbarItemKind, object parameter)
        {
            switch (toolbarItemKind)
            {
                case TabToolbarItemKind.NewPosition:
                    return Resource.Drawable.ic_baseline_new_position_24;
                case TabToolbarItemKind.NewChart:
                    return Resource.Drawable.ic_new_chart_24_px;
                // Total30 and Total31 fall through to the same icon, so changing this drawable
                // changes both tabs.
                case TabToolbarItemKind.Total30:
                case TabToolbarItemKind.Total31:
                    return Resource.Drawable.ic_out_24px;
                case TabToolbarItemKind.Quotes:
                    return Resource.Drawable.ic_quotes_24px;
                case TabToolbarItemKind.AccountInformation:
                    return Resource.Drawable.ic_account_64px;
                case TabToolbarItemKind.Media:
                    return Resource.Drawable.ic_media_24px;
                case TabToolbarItemKind.Alerts:
                    return Resource.Drawable.ic_alerts_64px;
                case TabToolbarItemKind.YaccountInformation:
                    return Resource.Drawable.ic_account_in_24px;
                case TabToolbarItemKind.OrdersPlus:
                    return Resource.Drawable.ic_order_plus_24px;
                case TabToolbarItemKind.InformationPlus:
                    return Resource.Drawable.ic_information_plus_24px;
                case TabToolbarItemKind.Settings:
                    return Resource.Drawable.ic_settings_24px;
                case TabToolbarItemKind.TouchProtection:
                    return Resource.Drawable.ic_touch_protection_24px;
                case TabToolbarItemKind.Profile:
                    return Resource.Drawable.ic_person_24px;
                case TabToolbarItemKind.MarketWatch:
                // MarketWatch and MarketWatchLorrorix2 also share one icon here.
                case TabToolbarItemKind.MarketWatchLorrorix2:
                    return Resource.Drawable.ic_marketwatch_toolbar;
                // MarketWatchLorrorix and OpenChart are not handled here and throw; use the menu
                // converter for them.
                default:
                    // The exception message is only the kind's name, for example "OpenChart", with
                    // no parameter name attached.
                    throw new ArgumentException(toolbarItemKind.ToString());
            }
        }
    }
}
