/*
 * A compound view for picking the account to copy with. A combo box lists AccountSelectorItems and
 * binds the choice to SelectedAccount, using AccountSelectorTemplateSelector to pick each row's
 * layout and a fixed template for the selected entry. SelectedAccount also flows one way into
 * SelectedItem, which fills the details line under the combo box. The remaining bindings cover the
 * broker title and details, the info button's command, and a single IsVisible flag shared by the
 * combo box, info button and details line.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using AndroidX.SwipeRefreshLayout.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Android.Util;
using AndroidX.ConstraintLayout.Widget;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector
{
    /// <summary>
    /// Registered under this Java name so layout XML can inflate the view as
    /// mirinex.CopyAccountSelectorView.
    /// </summary>
    [Register("mirinex.CopyAccountSelectorView")]
    public class CopyAccountSelectorView : BindableConstraintView<CopyAccountSelectorView, IAccountSelectorViewModel>
    {
        /// <summary>
        /// Backing field for SelectedItem, written only by its setter.
        /// </summary>
        private ICopyAccountSelectorItemViewModel _selectedItem;

        /// <summary>
        /// attributeSet defaults to null, so the view can be created in code as well as inflated
        /// from XML.
        /// </summary>
        public CopyAccountSelectorView(Context context, IAttributeSet attributeSet = null) : base(context,
            attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.account_selector_layout;
        
        public override InflatePriority InflatePriority => InflatePriority.High;

        public string Hint
        {
            get => AccountSelectorComboBox.Hint;
            set => AccountSelectorComboBox.Hint = value;
        }

        /// <summary>
        /// Marked as used because it is reached only through the one-way binding in CreateBindings.
        /// </summary>
        [UsedImplicitly]
        public ICopyAccountSelectorItemViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                // Only parent-account items carry Details. For null, or for any other item type
                // such as a broker entry, the cast yields null and the details line is cleared to
                // an empty string.
                AccountDetailsTextView.Text = (value as IParentAccountSelectorItemViewModel)?.Details ?? string.Empty;
            }
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // This is the same layout that SelectedParentAccountItemView is fixed to.
            AccountSelectorComboBox.SelectedItemTemplateId = Resource.Layout.selected_parent_account_item_view;
            AccountSelectorComboBox.ItemTemplateSelector = new AccountSelectorTemplateSelector();
        }
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CopyAccountSelectorView, IAccountSelectorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // SelectedAccount is bound twice: once as the combo box's selection and once, one way,
            // into SelectedItem, so the details text follows each change.
            bindingSet.BindMaterialComboBoxWithMultipleLayouts(AccountSelectorComboBox, vm => vm.AccountSelectorItems, vm => vm.SelectedAccount)
                      .BindClickAndEnability(AccountSelectorInfoButton, vm => vm.InfoTooltipCommand)
                      .BindProperty(this, v => v.SelectedItem, vm => vm.SelectedAccount, BindingMode.OneWay)
                      .BindText(BrokerNameTextView, vm => vm.BrokerTitle)
                      .BindText(BrokerDetailsTextView, vm => vm.BrokerDetails)
                      .BindVisibility(AccountSelectorComboBox, vm => vm.IsVisible)
                      .BindVisibility(AccountSelectorInfoButton, vm => vm.IsVisible)
                      .BindVisibility(AccountDetailsTextView, vm => vm.IsVisible);
        }
        
        /// <summary>
        /// Like the other lookups here, this runs FindViewById on every access.
        /// </summary>
        private MaterialComboBoxWithMultipleLayouts AccountSelectorComboBox => FindViewById<MaterialComboBoxWithMultipleLayouts>(Resource.Id.account_selector_combo_box);
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.broker_name_text_view);
        private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.broker_details_text_view);
        private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.account_selector_info_button);
        private TextView AccountDetailsTextView => FindViewById<TextView>(Resource.Id.account_details_text_view);
    }
}
