/*
 * A screen of three account-management rows built from ManageAccountItemView: user name,
 * credentials and active sessions. Row icons are set once the layout exists, captions are
 * localized, and each row's click is bound to a view-model command. The web-view sign-in flag from
 * the build configuration acts in two places: Prebind hides the credentials row and Localize
 * switches the user-name row's subtitle. The credentials row's visibility is also bound to whether
 * ManageCredentialsCommand can execute.
 */
using Android.Views;
using Mobile.ViewModels.Accounts;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public sealed class ManageAccountsView : BaseFullScreenFragment<IManageAccountsViewModel>
    {
        protected override int LayoutId => Resource.Layout.manage_accounts_view;
        
        private ManageAccountItemView UserNameItemView => this.FindViewById<ManageAccountItemView>(Resource.Id.user_name_item_view);
        private ManageAccountItemView CredentialsItemView => this.FindViewById<ManageAccountItemView>(Resource.Id.credentials_item_view);
        private ManageAccountItemView ActiveSessionsItemView => this.FindViewById<ManageAccountItemView>(Resource.Id.active_sessions_item_view);
        
        /// <summary>
        /// Icons are set here because FindViewById finds the rows only after the layout has been
        /// created.
        /// </summary>
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            
            UserNameItemView.SetStartDrawable(Resource.Drawable.ic_user);
            CredentialsItemView.SetStartDrawable(Resource.Drawable.ic_lock);
            ActiveSessionsItemView.SetStartDrawable(Resource.Drawable.ic_computer);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IManageAccountsViewModel>, IManageAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The user-name row's title tracks UserName on the nested CurrentCIdDetailsViewModel,
            // not a property of this view model itself. Both the user-name row and the credentials
            // row also get their click and enabled state from their commands.
            bindingSet.BindProperty(UserNameItemView, v => v.Title, vm => vm.CurrentCIdDetailsViewModel.UserName)
                      .BindClickAndEnability(UserNameItemView, vm => vm.ManageCtidCommand)
                      .BindVisibilityFromCommandExecutability(CredentialsItemView, vm => vm.ManageCredentialsCommand)
                      .BindClickAndEnability(CredentialsItemView, vm => vm.ManageCredentialsCommand)
                      .BindClickAndEnability(ActiveSessionsItemView, vm => vm.ManageSessionsCommand);
        }

        public override BindMode Prebind(IManageAccountsViewModel viewModel)
        {
            // The credentials row is hidden here, before base.Prebind runs, whenever web-view
            // sign-in is enabled.
            if (IsWebViewSignInEnabled())
            {
                CredentialsItemView.Visibility = Android.Views.ViewStates.Gone;
            }

            return base.Prebind(viewModel);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            // With web-view sign-in enabled, the subtitle is MobileStrings.ManageProfile.
            // Otherwise it is the CurrentCIdDetailsViewModel_Manage_0 pattern, with MiriNexIdName
            // filled into its placeholder.
            UserNameItemView.Subtitle = IsWebViewSignInEnabled() ? MobileStrings.ManageProfile : MobileStrings.CurrentCIdDetailsViewModel_Manage_0.Format(DroidBuildConfiguration.Instance.MiriNexIdName);
            CredentialsItemView.Title = MobileStrings.Credentials;
            CredentialsItemView.Subtitle = MobileStrings.ManageAccountsView_Manage_0_EmailPassword.Format(DroidBuildConfiguration.Instance.MiriNexIdName);
            ActiveSessionsItemView.Title = MobileStrings.ManageAccountsView_ActiveSessions;
            ActiveSessionsItemView.Subtitle = MobileStrings.ManageAccountsView_ViewAndRevokeActiveSessions;
        }

        /// <summary>
        /// Prebind and Localize both consult this method, which reads
        /// DroidBuildConfiguration.Instance on each call.
        /// </summary>
        private static bool IsWebViewSignInEnabled()
        {
            return DroidBuildConfiguration.Instance.IsWebViewSignInEnabled;
        }
    }
}
