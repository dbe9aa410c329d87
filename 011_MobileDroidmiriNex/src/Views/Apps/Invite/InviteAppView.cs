/*
 * A full-screen tabbed fragment for the invite area that passes its layout, tab layout, ribbon and
 * pager ids to the base class and turns infinite scrolling off. The help button's click area is
 * bound to ShowHelpCommand for both clicks and enablement, and the button's visibility is bound to
 * IsHelpButtonVisible. Prebind sets that visibility directly from the view model's current value
 * and returns BindMode.Native.
 */
using System.Linq.Expressions;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.Invite.InviteTabs;
using Mobile.Droid.Infrastructure.Views;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.Views.Apps.Invite
{
    public class InviteAppView : BaseFullScreenTabbedFragment<InviteAppViewModel>
    {
        protected override int LayoutId => Resource.Layout.invite_app_view;

        protected override int TabLayoutId => Resource.Id.invite_app_tab_layout;

        protected override int RibbonViewId => Resource.Id.invite_app_ribbon;

        protected override int ViewPager2Id => Resource.Id.invite_app_view_pager;

        protected override bool IsInfiniteScrollEnabled => false;

        /// <summary>
        /// This is looked up through FindViewById on each access rather than stored in a field.
        /// </summary>
        private CopyHelpButtonView HelpButtonView => this.FindViewById<CopyHelpButtonView>(Resource.Id.help_button);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<InviteAppViewModel>, InviteAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // BindClickAndEnability returns a binding set, which becomes the first argument of
            // BindVisibility, so both bindings are chained onto the same help button.
            BindingSetExtensions.BindVisibility<BaseFragment<InviteAppViewModel>, InviteAppViewModel, CopyHelpButtonView>(bindingSet.BindClickAndEnability(HelpButtonView.ClickArea, (Expression<System.Func<InviteAppViewModel, IMobileCommand?>>)(vm => vm.ShowHelpCommand)), HelpButtonView,
                (Expression<System.Func<InviteAppViewModel, bool>>)(vm => vm.IsHelpButtonVisible));
        }

        public override BindMode Prebind(InviteAppViewModel viewModel)
        {
            // ToViewState turns the flag into a view visibility value.
            HelpButtonView.Visibility = viewModel.IsHelpButtonVisible.ToViewState();

            return BindMode.Native;
        }
    }
}
