/*
 * Tells the linked accounts combo box how to render each entry in a mixed list of sharing status
 * group headers and linked accounts. It maps a view model's type to a view type id, then that id
 * to a layout and to a factory that builds the row view. Headers use SharingStatusGroupItemView
 * and accounts use LinkedAccountItemView. CreateSelectedItem builds the collapsed header view
 * separately. An unknown type or id throws ArgumentOutOfRangeException.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class LinkedAccountsSelectorTemplateSelector : IExtendedTemplateSelectorForComboBox
    {
        /// <summary>
        /// The two ids must match in GetItemViewType, GetItemLayoutId and GetViewCreator; an id
        /// added to one switch but not the others throws there.
        /// </summary>
        private const int SharingStatusGroupItemId = 0;
        private const int AccountItemId = 1;

        public int GetItemViewType(object viewModel)
        {
            // The first pattern that matches wins, so an object that implements both interfaces is
            // treated as a group header. For example, an ILinkedAccountViewModel gives 1, which
            // maps to account_item_now and to LinkedAccountItemView.
            return viewModel switch
            {
                IAccountSharingStatusGroupViewModel _ => SharingStatusGroupItemId,
                ILinkedAccountViewModel _ => AccountItemId,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            return viewTypeId switch
            {
                SharingStatusGroupItemId => Resource.Layout.profile_linked_accounts_status_group_item,
                AccountItemId => Resource.Layout.account_item_now,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int viewType)
        {
            return viewType switch
            {
                SharingStatusGroupItemId => SharingStatusGroupItemView,
                AccountItemId => CreateAccountItemView,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        /// <summary>
        /// Only account rows can be clicked; group headers are labels and cannot be chosen.
        /// </summary>
        public bool IsClickable(object viewModel) => viewModel is ILinkedAccountViewModel;

        public virtual BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent)
        {
            // A null dataContext fails this test, and dataContext.GetType() then throws
            // NullReferenceException, not ArgumentException.
            if (!(dataContext is ILinkedAccountViewModel))
            {
                throw new ArgumentException(dataContext.GetType().ToString());
            }

            var selectedItemView = new LinkedAccountHeaderView(layoutInflaterHolder, dataContext, parent,
                Resource.Layout.profile_linked_account_header_view);
            // Initialize is called here, not by the caller, so the returned view is ready to
            // display.
            selectedItemView.Initialize();
            return selectedItemView;
        }

        private static BaseListItemView SharingStatusGroupItemView(IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext, ViewGroup parent, int templateId) =>
            new SharingStatusGroupItemView(layoutInflaterHolder, dataContext, parent, templateId);
        
        private static BaseListItemView CreateAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext, ViewGroup parent, int templateId) =>
            new LinkedAccountItemView(layoutInflaterHolder, dataContext, parent, templateId);
    }
}
