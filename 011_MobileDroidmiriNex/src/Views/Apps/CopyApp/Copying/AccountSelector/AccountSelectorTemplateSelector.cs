/*
 * Maps account-selector item view models to Android list row types, layouts and view constructors
 * for a combo box adapter. GetItemViewType turns a view model into a type id. The adapter then
 * passes that same id to GetItemLayoutId and GetViewCreator, so the three switches must agree on
 * the ids. Broker items and parent-account items are the two known kinds, and any other view model
 * or id throws. Only parent-account items can be clicked or shown as the selected item.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector
{
	public class AccountSelectorTemplateSelector : IExtendedTemplateSelectorForComboBox
    {
        /// <summary>
        /// Type ids shared by the three switches. For example, a broker view model yields 0, which
        /// selects the condensed broker layout and CreateBrokerItemView.
        /// </summary>
        private const int BrokerItemId = 0;
        private const int ParentAccountItemId = 1;

        public int GetItemViewType(object viewModel)
        {
            switch (viewModel)
            {
                case IBrokerAccountSelectorItemViewModel _:
                    return BrokerItemId;
                case IParentAccountSelectorItemViewModel _:
                    return ParentAccountItemId;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case BrokerItemId:
                    return Resource.Layout.copy_account_text_input_dropdown_condensed_broker_item;
                case ParentAccountItemId:
                    return Resource.Layout.copy_account_text_input_dropdown_parent_account_item;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int viewType)
        {
            switch (viewType)
            {
                case BrokerItemId:
                    return CreateBrokerItemView;
                case ParentAccountItemId:
                    return CreateParentAccountItemView;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Broker rows return false here, so only parent-account rows react to taps.
        /// </summary>
        public bool IsClickable(object viewModel)
        {
            return viewModel is IParentAccountSelectorItemViewModel;
        }

        /// <summary>
        /// Builds the view shown for the current selection. It accepts only parent-account view
        /// models and throws ArgumentException naming the actual type for any other one. Initialize
        /// is called here before the view is returned.
        /// </summary>
        public BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent)
        {
            if (!(dataContext is IParentAccountSelectorItemViewModel))
                throw new ArgumentException(dataContext.GetType().ToString());

            var view = new SelectedParentAccountItemView(layoutInflaterHolder, dataContext, parent);
            view.Initialize();

            return view;
        }

        private static BaseListItemView CreateBrokerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            return new BrokerItemView(layoutInflaterHolder, dataContext, parent, templateId);
        }

        private static BaseListItemView CreateParentAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            return new ParentAccountItemView(layoutInflaterHolder, dataContext, parent, templateId);
        }
    }
}
