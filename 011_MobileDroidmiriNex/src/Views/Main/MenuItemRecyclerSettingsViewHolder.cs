/*
 * View holder for a settings menu row. It binds a click on the whole row to the item's command and
 * shows its title one-way. It also shows two images whose resource ids come from converters: one
 * from the menu icon type, and one, a flag, from the culture name.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Apps.Menu.Items.Settings;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuItemRecyclerSettingsViewHolder : BaseRecyclerViewHolder<ISettingsMenuItemViewModel>
    {
        public MenuItemRecyclerSettingsViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected  override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISettingsMenuItemViewModel>, ISettingsMenuItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The click is bound to the full item view, so a tap anywhere on the row runs the
            // command.
            bindingSet.BindClick(ItemView, vm => vm.Command);
            bindingSet.BindText(TitleView, vm => vm.Title, BindingMode.OneWay);
            bindingSet.BindImageResourceFromId(IconImageView, vm => vm.MenuIconType, MenuIconTypeToResourceIdConverter.Instance);
            bindingSet.BindImageResourceFromId(LanguageImageView, vm => vm.CultureName, CultureInfoNameToFlagImageIdConverter.Instance);
        }

        /// <summary>
        /// Each access runs FindViewById again on the item view; nothing is cached.
        /// </summary>
        private TextView TitleView => FindViewById<TextView>(Resource.Id.recycler_view_item_name);
        private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.recycler_view_item_image_view);
        private ImageView LanguageImageView => FindViewById<ImageView>(Resource.Id.recycler_view_item_language_image_view);
    }
}
