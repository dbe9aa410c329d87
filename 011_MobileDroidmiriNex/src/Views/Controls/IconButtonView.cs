/*
 * Shows a toolbar icon button bound to a toolbar item view model. IsVisible shows or collapses the
 * whole view, Command drives both clicks and the enabled state, and Kind picks the button's
 * background image through a converter.
 */
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class IconButtonView : BindableView<IconButtonView, IToolbarItemViewModel>
    {
        public IconButtonView(Android.Content.Context context) : base(context, null)
        {
        }

        protected override int LayoutId => Resource.Layout.ui_elem_icon_button_view;

        protected override void CreateBindings(BindingDescriptionSet<IconButtonView, IToolbarItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var iconButton = FindViewById<Android.Widget.Button>(Resource.Id.IconButton);

            // Visibility is bound on this view rather than on the button, so a hidden item becomes
            // Gone and takes up no space in the toolbar.
            bindingSet
                .BindVisibility(
                    this,
                    vm => vm.IsVisible,
                    TrueToVisibleFalseToGoneConverter.Instance)
                .BindClickAndEnability(
                    iconButton,
                    vm => vm.Command)
                .BindBackgroundResourceId(
                    iconButton,
                    vm => vm.Kind,
                    TabToolbarItemKindToImageConverter.Instance);
        }
    }
}
