/*
 * Builds the navigation menu from three parts: a recycler of menu items, a header, and a balance
 * line. Each part is bound to its own slice of the menu view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main.BalanceLine;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.Droid.ViewModels.Menu;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("ctrader.MenuNavigationView")]
    public sealed class MenuNavigationView : BindableConstraintView<MenuNavigationView, IDroidMenuViewModel>
    {
        public MenuNavigationView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }
        protected override int LayoutId => Resource.Layout.layout_navigation_menu;


        protected override void CreateBindings(BindingDescriptionSet<MenuNavigationView, IDroidMenuViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Installed before ItemsSource is bound, so the recycler can pick a layout and a
            // holder for each item through MenuItemTemplateSelector.
            DecoratedRecyclerView.SetItemTemplateSelector(new MenuItemTemplateSelector());
            // Visibility reads IsVisibleOnMainMenu through BalanceLineViewModel, which is the same
            // object bound as the balance line's data context.
            bindingSet
                .BindItemsSource(DecoratedRecyclerView, vm => vm.MenuItems)
                .BindDataContext(NavigationHeaderView, vm => vm.NavigationHeaderViewModel)
                .BindDataContext(BalanceLineView, vm => vm.BalanceLineViewModel)
                .BindVisibility(BalanceLineView, vm => vm.BalanceLineViewModel.IsVisibleOnMainMenu);
        }

        /// <summary>
        /// Looked up by id on every access, so these ids must exist in layout_navigation_menu.
        /// </summary>
        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.menu_list_recycler);

        private NavigationHeaderView NavigationHeaderView => FindViewById<NavigationHeaderView>(Resource.Id.menu_header);

        private BalanceLineView BalanceLineView => FindViewById<BalanceLineView>(Resource.Id.balance_line);
    }
}
