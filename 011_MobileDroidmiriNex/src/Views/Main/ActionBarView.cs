/*
 * Shows exactly one title element in the action bar, chosen by the view model's TitleViewType: a
 * trading-account combo box, a plain-text title, a symbol selector, or a connecting or
 * waiting-for-network message with a progress bar. CreateBindings ties each element's visibility
 * and content to the view model. Localize fills the two status texts from localized strings. Child
 * views are looked up by id on every property read.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.ActionBar;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register ("ctrader.ActionBarView")]
    public class ActionBarView : BindableConstraintView<ActionBarView, IActionBarViewModel>
    {
        public ActionBarView (Context context, IAttributeSet attributeSet)
            : base (context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.ActionBarView;

        public override InflatePriority InflatePriority => InflatePriority.Weak;

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<ActionBarView, IActionBarViewModel> bindingSet)
        {
                // The converter compares TitleViewType with the value passed in, so each of the
                // first five elements is visible only in its own case. The progress bar uses an
                // inline predicate and covers two cases: for Connecting, both ConnectingHeaderText
                // and the progress bar are visible.
                bindingSet
                    .BindVisibility (TraderAccountsList, vm => vm.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.TradingAccounts)
                    .BindVisibility (PlainTextTitle, model => model.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.PlainText)
                    .BindVisibility (SymbolSelectorList, model => model.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.SymbolSelector)
                    .BindVisibility (ConnectingHeaderText, model => model.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.Connecting)
                    .BindVisibility (WaitingForNetworkHeaderText, vm => vm.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.WaitingForNetwork)
                    .BindVisibility (ConnectivityProgressBar, vm => vm.TitleViewType, 
                        viewType => viewType == TitleViewType.WaitingForNetwork || viewType == TitleViewType.Connecting)

                    .BindText (PlainTextTitle, vm => vm.PlainTitle, BindingMode.OneWay);

                // The selector is attached before the accounts combo box is bound just below.
                TraderAccountsList.ItemTemplateSelector = new LinkedAccountsSelectorTemplateSelector();

                // Accounts supplies the list and CurrentAccount the selection, both read through
                // TraderAccountsSelectorViewModel.
                bindingSet.BindComboBoxWithMultipleLayouts (TraderAccountsList,
                    vm => vm.TraderAccountsSelectorViewModel.Accounts,
                    vm => vm.TraderAccountsSelectorViewModel.CurrentAccount);

                // Dropdown rows and the collapsed header get separate view creators; each setter
                // returns the adapter, which lets the two calls chain.
                SymbolSelectorList.Adapter
                    .SetDropdownItemViewCreator (SymbolSelectorComboboxItemView.CreateAndInitialize)
                    .SetSelectedItemViewCreator (SymbolSelectorComboboxHeaderView.CreateAndInitialize);

                bindingSet.BindComboBox (SymbolSelectorList, vm => vm.SymbolSelectorViewModel.Symbols,
                    vm => vm.SymbolSelectorViewModel.SelectedSymbol);
                
                // OneWay means toolbar items flow only from the view model into the view's
                // ItemsSource.
                bindingSet.BindProperty (HorizontalIconButtonsView,
                    v => v.ItemsSource,
                    vm => vm.TopRightButtonsViewModel.TabToolbarItemViewModelUIThreadCollection,
                    BindingMode.OneWay)
                ;
        }

        protected override void Localize()
        {
            base.Localize();

            // These texts are assigned once here rather than bound, because they do not depend on
            // view model state.
            WaitingForNetworkHeaderText.Text = MobileStrings.NoConnectionView_WaitingForNetwork;
            ConnectingHeaderText.Text = MobileStrings.NoConnectionView_Connecting;
        }

        /// <summary>
        /// Each property calls FindViewById on every access and caches nothing, so it yields null
        /// until the layout containing the id has been inflated.
        /// </summary>
        private ComboBox SymbolSelectorList => FindViewById<ComboBox> (Resource.Id.SymbolSelectorList);
        private ComboBoxWithMultipleLayouts TraderAccountsList => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.TraderAccountsList);
        private TextView ConnectingHeaderText => FindViewById<TextView>(Resource.Id.ConnectingHeaderText);
        private TextView WaitingForNetworkHeaderText => FindViewById<TextView>(Resource.Id.WaitingForNetworkHeaderText);
        private TextView PlainTextTitle => FindViewById<TextView>(Resource.Id.PlainTextTitle);
        private BigProgressBar ConnectivityProgressBar => FindViewById<BigProgressBar>(Resource.Id.ConnectivityProgressBar);
        private HorizontalIconButtonsView HorizontalIconButtonsView => FindViewById<HorizontalIconButtonsView>(Resource.Id.HorizontalIconButtonsView);
    }
}
