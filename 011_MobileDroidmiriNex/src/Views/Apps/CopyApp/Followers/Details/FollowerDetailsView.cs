/*
 * Shows the details screen for one follower as a full-screen tabbed fragment whose tabs are hidden
 * before binding. A single default action button takes its title, visibility, click handler and
 * enabled state from the view model. The action menu button gets its items from the view model and
 * reports its open state back, and that same view-model value drives the grey background overlay.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Utils;
using Mobile.Droid.miriNex.Views.Base;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details
{
    public sealed class FollowerDetailsView : BaseFullScreenTabbedFragment<IFollowerDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.FollowerDetailsLayout;

        /// <summary>
        /// Each of these properties calls FindViewById on every access, so they only resolve once
        /// the layout has been inflated.
        /// </summary>
        private Button StartOrRestartCopyingButton => FindViewById<Button>(Resource.Id.StartOrRestartCopyingButton);

        private ActionMenuButton ActionMenuButton => FindViewById<ActionMenuButton>(Resource.Id.ActionMenuButton);

        private View GrayedBackgroundView => FindViewById<View>(Resource.Id.GrayedBackgroundView);

        public override BindMode Prebind(IFollowerDetailsViewModel viewModel)
        {
            // Tabs are hidden before the base prebind runs, so the tab strip is already gone when
            // the base class decides the bind mode.
            HideTabs();
            return base.Prebind(viewModel);
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(StartOrRestartCopyingButton, vm => vm.DefaultActionButtonTitle)
                .BindVisibility(StartOrRestartCopyingButton, vm => vm.DefaultActionButtonVisible)
                .BindClickAndEnability(StartOrRestartCopyingButton, vm => vm.DefaultActionButtonCommand);

            // IsMenuShown is written back to IsGrayedBackgroundVisible (OneWayToSource), and the
            // same property drives GrayedBackgroundView below. Opening the menu therefore greys
            // the background and closing it clears it, without the view model ever setting the
            // menu state.
            bindingSet
                .BindProperty(ActionMenuButton, v => v.ItemsSource, vm => vm.ActionMenuItems, BindingMode.Default)
                .BindProperty(ActionMenuButton, v => v.IsMenuShown, vm => vm.IsGrayedBackgroundVisible, BindingMode.OneWayToSource)

                .BindVisibility(GrayedBackgroundView, vm => vm.IsGrayedBackgroundVisible);
        }
    }
}
