/*
 * Hosts the full-screen profile management screen, with five ManageProfileItemView rows for
 * profile, credentials, active sessions, account deletion and notifications. OnLayoutCreated gives
 * each row its start icon and colours the delete row's title from the cTrader_Red theme attribute.
 * Localize sets the titles, and bindings tie each row's click and enabled state to a view model
 * command. The credentials row is also shown or hidden by its command's executability, and Prebind
 * hides it outright when the build configuration enables web-view sign-in.
 */
using System;
using Android.Graphics;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Accounts;
using cTrader = Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public sealed class ManageProfileView : BaseFullScreenFragment<IManageProfileViewModel>
    {
        protected override int LayoutId => Resource.Layout.mobilefragment_manageaccounts_profile;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            ProfileItemView.SetStartDrawable(Resource.Drawable.ic_profileslist_profile_active);
            CredentialsItemView.SetStartDrawable(Resource.Drawable.ic_profile_credentials);
            ActiveSessionsItemView.SetStartDrawable(Resource.Drawable.ic_profile_active_sessions);

            DeleteAccountItemView.SetStartDrawable(Resource.Drawable.ic_profile_delete_account);
            // The red is resolved from the cTrader_Red theme attribute through the delete row
            // itself, not taken from a fixed colour resource.
            DeleteAccountItemView.SetTitleColor(DeleteAccountItemView.GetMaterialColor(Resource.Attribute.cTrader_Red));

            NotificationsItemView.SetStartDrawable(Resource.Drawable.ic_profile_notification);
        }

        protected override void CreateBindings(Android.Views.View view,
            BindingDescriptionSet<BaseFragment<IManageProfileViewModel>, IManageProfileViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // BindClickAndEnability ties a row's tapping and enabled state to its command. For
            // credentials, a second binding also drives visibility from whether
            // ManageCredentialsCommand can execute.
            bindingSet
                .BindClickAndEnability(ProfileItemView, vm => vm.ManageCtidCommand)
                .BindClickAndEnability(CredentialsItemView, vm => vm.ManageCredentialsCommand)
                .BindVisibilityFromCommandExecutability(CredentialsItemView, vm => vm.ManageCredentialsCommand)
                .BindClickAndEnability(ActiveSessionsItemView, vm => vm.ManageSessionsCommand)
                .BindClickAndEnability(DeleteAccountItemView, vm => vm.DeleteAccountCommand)
                .BindClickAndEnability(NotificationsItemView, vm => vm.NotificationsCommand)
                .BindClickAndEnability(ActiveSessionsItemView, vm => vm.ManageSessionsCommand);
        }

        public override BindMode Prebind(IManageProfileViewModel viewModel)
        {
            // The row is set to Gone before base.Prebind is called, so it is already hidden when
            // the base class continues prebinding.
            if (IsWebViewSignInEnabled())
            {
                CredentialsItemView.Visibility = Android.Views.ViewStates.Gone;
            }
            return base.Prebind(viewModel);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            ProfileItemView.Title = LocalizedStrings.MobileStrings.Profile;
            CredentialsItemView.Title = LocalizedStrings.MobileStrings.Credentials;
            ActiveSessionsItemView.Title = LocalizedStrings.MobileStrings.ManageAccountsView_ActiveSessions;
            DeleteAccountItemView.Title = LocalizedStrings.MobileStrings.DeleteAccount;
            NotificationsItemView.Title = LocalizedStrings.MobileStrings.Notifications;
        }

        private static bool IsWebViewSignInEnabled()
        {
            // Casts the shared DroidBuildConfiguration instance to the common IBuildConfiguration
            // interface to read the flag. The cast throws InvalidCastException if that instance
            // does not implement the interface.
            return ((Common.Domain.Application.Configuration.IBuildConfiguration)DroidBuildConfiguration.Instance).IsWebViewSignInEnabled;
        }

        /// <summary>
        /// Each row accessor calls FindViewById on every read rather than keeping a reference.
        /// </summary>
        private ManageProfileItemView ProfileItemView => FindViewById<ManageProfileItemView>(Resource.Id.ProfileItemView);

        private ManageProfileItemView CredentialsItemView => FindViewById<ManageProfileItemView>(Resource.Id.CredentialsItemView);

        private ManageProfileItemView ActiveSessionsItemView => FindViewById<ManageProfileItemView>(Resource.Id.ActiveSessionsItemView);

        private ManageProfileItemView DeleteAccountItemView => FindViewById<ManageProfileItemView>(Resource.Id.DeleteAccountItemView);

        private ManageProfileItemView NotificationsItemView => FindViewById<ManageProfileItemView>(Resource.Id.NotificationsItemView);
    }
}
