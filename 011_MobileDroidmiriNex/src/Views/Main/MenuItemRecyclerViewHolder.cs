/*
 * Binds one menu row. Tapping anywhere on the item runs the view model's Command, and the title
 * text, title colour, icons and badge all follow view model properties.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuItemRecyclerViewHolder : BaseRecyclerViewHolder<IMenuItemViewModelBase>
    {
        public MenuItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        { }


        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IMenuItemViewModelBase>, IMenuItemViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Dangerous actions colour the title with the coral theme attribute and other items
            // with color_white_8. The additional image gets the arrow drawable only for
            // NonVerified; any other non-null type keeps it visible with drawable id 0, and a null
            // type hides it.
            bindingSet
                .BindClick(ItemView, vm => vm.Command)
                .BindText(TitleView, vm => vm.Title)
                .BindOneWay(TitleView, (v, value) => v.SetTextColor(v.GetMaterialColor(value ? Resource.Attribute.coral : Resource.Attribute.color_white_8)), vm => vm.IsDangerousAction)
                .BindImageResourceFromId(IconImageView, vm => vm.MenuIconType, MenuIconTypeToResourceIdConverter.Instance)
                .BindDrawableId(AdditionalImageView, vm => vm.MenuAdditionalIconType, additionalIconType => additionalIconType == MenuAdditionalIconType.NonVerified ? Resource.Drawable.keyboard_arrow_right : 0)
                .BindVisibility(AdditionalImageView, vm => vm.MenuAdditionalIconType, additionalIconType => additionalIconType.HasValue)
                .BindVisibility(ErrorIndicatorView, vm => vm.HasAccent);
        }

        /// <summary>
        /// These child lookups run on every access rather than being cached. ErrorIndicatorView
        /// searches ItemView directly, while the others use the holder's FindViewById.
        /// </summary>
        private TextView TitleView => FindViewById<TextView>(Resource.Id.title_text);

        private View ErrorIndicatorView => ItemView.FindViewById(Resource.Id.notification_badge);

        private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.menu_item_icon);

        private ImageView AdditionalImageView => FindViewById<ImageView>(Resource.Id.menu_item_image);
    }
}
