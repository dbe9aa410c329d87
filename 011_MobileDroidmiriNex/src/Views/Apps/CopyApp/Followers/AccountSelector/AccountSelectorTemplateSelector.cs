/*
 * Maps account selector item view models to combo box view types, layouts and item view factories,
 * and builds the view for the chosen item. GetItemViewType turns a view model into an id, and that
 * id then keys GetItemLayoutId and GetViewCreator, so the three switches must list the same ids.
 * Only parent account items count as clickable, and only they can be built as the selected item.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector
{
    public class AccountSelectorTemplateSelector : IExtendedTemplateSelectorForComboBox, IMvxTemplateSelector
    {
        /// <summary>
        /// The view type ids shared by all three switches; a new item kind needs a new id here and
        /// a case in each switch.
        /// </summary>
        private const int BrokerItemId = 0;
        private const int ParentAccountItemId = 1;

        /// <summary>
        /// Dispatches on the view model's runtime interface, so an item that implements neither
        /// interface, or null, throws rather than getting a default layout.
        /// </summary>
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

        /// <summary>
        /// Takes an id produced by GetItemViewType, for example 1 for a parent account item, which
        /// gives v_parent_account_combo_box_item.
        /// </summary>
        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case BrokerItemId:
                    return Resource.Layout.v_broker_combo_box_item;
                case ParentAccountItemId:
                    return Resource.Layout.v_parent_account_combo_box_item;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns a factory instead of a view, so the caller supplies the inflater holder, data
        /// context, parent and template id when it creates each row.
        /// </summary>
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
        /// Broker items return false here, so only parent account rows report as clickable.
        /// </summary>
        public bool IsClickable(object viewModel)
        {
            return viewModel is IParentAccountSelectorItemViewModel;
        }

        /// <summary>
        /// Builds the view for the current selection, which must be a parent account item, because
        /// IsClickable leaves broker items out.
        /// </summary>
        public BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent)
        {
            // A non-matching context is reported by its type name; a null context would throw on
            // GetType before reaching this message.
            if (!(dataContext is IParentAccountSelectorItemViewModel))
                throw new ArgumentException(dataContext.GetType().ToString());

            var selectedParentAccountItemView =
                new SelectedParentAccountItemView(layoutInflaterHolder, dataContext, parent);

            // Initialize is called on the new view before it is returned to the caller.
            selectedParentAccountItemView.Initialize();

            return selectedParentAccountItemView;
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
