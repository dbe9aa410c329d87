/*
 * Maps each menu entry to one of three view types, then maps each type to its layout and to its
 * holder factory. This drives the recycler's template selection, so all three lookups must agree
 * on the same ids.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.Apps.Menu.Items.Settings;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuItemTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// View type ids shared by all three switches. They must stay distinct, and every switch
        /// must handle each of them.
        /// </summary>
        private const int MenuItemViewModelItem = 1;
        private const int MenuDividerViewModelItem = 2;
        private const int MenuSettingsViewModelItem = 3;

        /// <summary>
        /// Order matters: separators are matched before the settings interface. Anything else,
        /// including null, falls back to the plain menu item type, because the discard pattern
        /// matches every value.
        /// </summary>
        public int GetItemViewType(object item) => item switch
        {
            MenuSeparatorViewModel _ => MenuDividerViewModelItem,
            ISettingsMenuItemViewModel _ => MenuSettingsViewModelItem,
            _ => MenuItemViewModelItem,
        };

        /// <summary>
        /// An unknown type id throws instead of picking a default layout. For example, 4 ends in
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int GetItemLayoutId(int viewTypeId) => viewTypeId switch
        {
            MenuDividerViewModelItem => Resource.Layout.layout_menu_divider,
            MenuItemViewModelItem => Resource.Layout.layout_menu_item,
            MenuSettingsViewModelItem => Resource.Layout.layout_menu_item_settings,
            _ => throw new ArgumentOutOfRangeException()
        };

        /// <summary>
        /// Returns a factory method rather than a holder, so the caller builds the holder from the
        /// inflated view and the binding context.
        /// </summary>
        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType) => viewType switch
        {
            MenuDividerViewModelItem => CreateDividerViewHolder,
            MenuItemViewModelItem => CreateMenuItemHolder,
            MenuSettingsViewModelItem => CreateSettingsMenuItemHolder,
            _ => throw new ArgumentOutOfRangeException()
        };

        private static MvxRecyclerViewHolder CreateDividerViewHolder(View view, IMvxAndroidBindingContext ctx) =>
            new MenuDividerRecyclerViewHolder(view, ctx);

        private static MvxRecyclerViewHolder CreateMenuItemHolder(View view, IMvxAndroidBindingContext ctx) =>
            new MenuItemRecyclerViewHolder(view, ctx);

        private static MvxRecyclerViewHolder CreateSettingsMenuItemHolder(View view, IMvxAndroidBindingContext ctx) =>
            new MenuItemRecyclerSettingsViewHolder(view, ctx);
    }
}
