/*
 * Renders one bottom-menu entry from an item view model. The icon drawable follows the app kind
 * through a converter, and the icon and caption both mirror the selected state. The badge shows
 * only while its value is non-null, and tapping anywhere on the view runs the item's command.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.BottomMenu;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main.BottomMenu
{
    public class BottomMenuAppItemView : BindableView<BottomMenuAppItemView, IBottomMenuAppItemViewModel>
    {
        public BottomMenuAppItemView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.bottom_menu_item_view;

        /// <summary>
        /// Each access repeats the FindViewById lookup on the inflated layout rather than caching
        /// the view, so these only return views that the layout from LayoutId actually contains.
        /// </summary>
        private ImageView Icon => FindViewById<ImageView>(Resource.Id.icon);
        private TextView Label => FindViewById<TextView>(Resource.Id.label);
        private TextView BadgeLabel => FindViewById<TextView>(Resource.Id.badge_label);

        protected override void CreateBindings(BindingDescriptionSet<BottomMenuAppItemView, IBottomMenuAppItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindDrawableId(Icon, vm => vm.AppKind, AppKindToImageIdConverter.Instance)
                .BindOneWay(Icon, (v, value) => v.Selected = value, vm => vm.IsSelected)
                .BindText(Label, vm => vm.Caption)
                .BindOneWay(Label, (v, value) => v.Selected = value, vm => vm.IsSelected)
                .BindVisibility(BadgeLabel, vm => vm.BadgeValue, NullToGoneNotNullToVisibleConverter.Instance)
                .BindText(BadgeLabel, vm => vm.BadgeValue)
                .BindClick(this, vm => vm.Command);
        }
    }
}
