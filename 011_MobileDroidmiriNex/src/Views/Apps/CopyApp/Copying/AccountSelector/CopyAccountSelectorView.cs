/*
 * Hosts the copy account selector. It shows broker title and details, an info button, a dropdown
 * of accounts and a details line for the chosen account. The dropdown gets its items from
 * AccountSelectorItems and is bound to SelectedAccount. SelectedAccount is also pushed one way
 * into this view's SelectedItem, whose setter refreshes the details line. One IsVisible flag shows
 * or hides the dropdown, info button and details line together, while the broker texts stay bound
 * regardless.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Core.Binding.Core;
using Core.Binding.Bindings;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector
{
    /// <summary>
    /// The Register attribute gives the class this Java name, so Android layouts and the runtime
    /// can refer to it by that name.
    /// </summary>
    [Register("ctrader.CopyAccountSelectorView")]
    public sealed class CopyAccountSelectorView : BindableConstraintView<CopyAccountSelectorView, IAccountSelectorViewModel>
    {
        public CopyAccountSelectorView(Context context, IAttributeSet attributeSet): base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.control_copy_account_selector;
        /// <summary>
        /// Overrides the base inflate priority with the highest value that enum offers.
        /// </summary>
        public override InflatePriority InflatePriority => InflatePriority.Highest;

        public string Hint
        {
            // The property is write-only and forwards the hint straight to the dropdown, so
            // reading it back is not possible.
            set => CopyAccountTextInputLayoutDropdown.SetHint(value);
        }

        /// <summary>
        /// Marked as implicitly used because its setter is reached through the binding on
        /// SelectedAccount below, not by direct calls.
        /// </summary>
        [UsedImplicitly]
        public ICopyAccountSelectorItemViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                // Only parent account items carry Details. A broker item or null fails the cast,
                // and the text is then cleared to an empty string rather than left stale.
                AccountDetailsTextView.Text = (value as IParentAccountSelectorItemViewModel)?.Details ?? string.Empty;
            }
        }

        protected override void CreateBindings(BindingDescriptionSet<CopyAccountSelectorView, IAccountSelectorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindClickAndEnability(AccountSelectorInfoButton, vm => vm.InfoTooltipCommand);
            // One way only, so the details line follows the view model but never writes a
            // selection back through this property.
            bindingSet.BindProperty(this, v => v.SelectedItem, vm => vm.SelectedAccount, bindMode: BindingMode.OneWay);
            bindingSet.BindText(BrokerNameTextView, vm => vm.BrokerTitle);
            bindingSet.BindText(BrokerDetailsTextView, vm => vm.BrokerDetails);
            // The same IsVisible value drives these three controls. The broker name and details
            // text views are not tied to it.
            bindingSet.BindVisibility(CopyAccountTextInputLayoutDropdown, vm => vm.IsVisible);
            bindingSet.BindVisibility(AccountSelectorInfoButton, vm => vm.IsVisible);
            bindingSet.BindVisibility(AccountDetailsTextView, vm => vm.IsVisible);

            // ItemsSource is assigned through a setter lambda with the account items collection
            // rather than through a property expression binding.
            bindingSet.BindOneWayNullifyOnDispose(CopyAccountTextInputLayoutDropdown, (v, s) => v.ItemsSource = s, vm => vm.AccountSelectorItems);
            // Both this view's SelectedItem and the dropdown's SelectedItem are bound to the same
            // SelectedAccount, so a dropdown choice reaches the details line through the view
            // model.
            bindingSet.BindProperty(CopyAccountTextInputLayoutDropdown, v => v.SelectedItem, vm => vm.SelectedAccount);
        }

        /// <summary>
        /// Each of these accessors calls FindViewById on every use and caches nothing.
        /// </summary>
        private CopyAccountTextInputLayoutDropdown CopyAccountTextInputLayoutDropdown => FindViewById<CopyAccountTextInputLayoutDropdown>(Resource.Id.CopyAccountTextInputLayoutDropdown);
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.BrokerNameTextView);
        private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.BrokerDetailsTextView);
        private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.AccountSelectorInfoButton);
        private TextView AccountDetailsTextView => FindViewById<TextView>(Resource.Id.AccountDetailsTextView);

        /// <summary>
        /// Backing field for SelectedItem, written only by its setter.
        /// </summary>
        private ICopyAccountSelectorItemViewModel _selectedItem;
    }
}
