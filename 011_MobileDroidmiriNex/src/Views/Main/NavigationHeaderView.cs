/*
 * Fills the navigation header from the view model with the linked-accounts combo box, the ID and
 * header texts, and a logo tap that runs the troubleshooting command. The build configuration
 * picks one of two layouts. CreateBindings then binds either the create-account button or the user
 * name plus every view the manage-accounts group references, so each lookup has to match the
 * chosen layout. The header also asks for high inflate priority.
 */
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Android.Widget;
using Google.Android.Material.CheckBox;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.Menu;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("ctrader.NavigationHeaderView")]
    public class NavigationHeaderView : BindableView<NavigationHeaderView, INavigationHeaderViewModel>
    {
        public override InflatePriority InflatePriority { get; } = InflatePriority.High;

        public NavigationHeaderView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// The Elronex broker build inflates a different layout, so every view lookup below must
        /// match whichever layout this picks.
        /// </summary>
        protected override int LayoutId => IsElronexLayout ? Resource.Layout.determinate_navigation_header_view : Resource.Layout.navigation_header_view;

        /// <summary>
        /// This is read from the static build configuration on every access. LayoutId and
        /// CreateBindings agree only while that setting stays the same for the life of the view.
        /// </summary>
        private static bool IsElronexLayout => ((IBuildConfiguration)DroidBuildConfiguration.Instance).IsElronexBroker;

        protected override void CreateBindings(BindingDescriptionSet<NavigationHeaderView, INavigationHeaderViewModel> bindingSet)
        {
            // The template selector is assigned before the combo-box binding on the next line is
            // created, so it is already in place when that binding runs.
            LinkedTradersList.ItemTemplateSelector = new LinkedAccountsSelectorTemplateSelector();
            bindingSet.BindComboBoxWithMultipleLayouts(LinkedTradersList, vm => vm.LinkedAccountsSelectorViewModel.Accounts, vm => vm.LinkedAccountsSelectorViewModel.CurrentAccount);
            bindingSet.BindText(CTraderIdTextView, vm => vm.CurrentCIdDetailsViewModel.CTraderId)
                .BindText(HeaderTextView, vm => vm.CurrentCIdDetailsViewModel.NavigationHeaderText)
                .BindClick(LogoImageView, vm => vm.TroubleshootingClickCommand);

            // The Elronex layout has only a create-account button in place of the user name and
            // manage-accounts views, so binding stops here; falling through would look up views
            // that layout does not contain.
            if (IsElronexLayout)
            {
                bindingSet.BindClickAndEnabilityIgnoreQuickClick(CreateAccountButton, vm => vm.OpenAccountCommand);
                return;
            }

            bindingSet.BindText(UserNameTextView, vm => vm.CurrentCIdDetailsViewModel.UserName);
            
            // A constraint-layout Group only lists member ids. Each id is resolved to its view and
            // given the same click binding, so a tap on any member runs ShowManageAccountsCommand.
            ManageAccountsGroup.GetReferencedIds()
                .Select(FindViewById)
                .ForEach(view => bindingSet.BindClick(view, vm => vm.ShowManageAccountsCommand));
        }

        private TextView CTraderIdTextView => FindViewById<TextView>(Resource.Id.ctrader_id_text_view);
        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.header_text_view);
        private ComboBoxWithMultipleLayouts LinkedTradersList => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.linked_traders_list);
        private TextView UserNameTextView => FindViewById<TextView>(Resource.Id.user_name_text_view);
        private Group ManageAccountsGroup => FindViewById<Group>(Resource.Id.manage_accounts_group);
        private ImageView LogoImageView => FindViewById<ImageView>(Resource.Id.logo_image_view);
        /// <summary>
        /// This is looked up as a plain View because only its click and enabled state are bound.
        /// Only the alternate layout branch in CreateBindings touches it.
        /// </summary>
        private View CreateAccountButton => FindViewById(Resource.Id.create_account_button);
    }
}
