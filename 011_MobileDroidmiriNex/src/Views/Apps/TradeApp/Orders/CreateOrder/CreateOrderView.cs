/*
 * Full-screen tabbed fragment for creating an order. It gives the base class its layout and the
 * ids of the tab layout, ribbon and pager. It then binds a symbol status message view to the
 * matching child of the order view model.
 */
using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public class CreateOrderView : BaseFullScreenTabbedFragment<CreateOrderViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_order;

        protected override int TabLayoutId => Resource.Id.tabLayout;

        protected override int RibbonViewId => Resource.Id.ribbonView;

        protected override int ViewPager2Id => Resource.Id.viewPager2;

        /// <summary>
        /// Found by id on each access rather than cached.
        /// </summary>
        private SymbolStatusMessageView SymbolStatusMessageView => this.FindViewById<SymbolStatusMessageView>(Resource.Id.symbolStatusMessageView);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<CreateOrderViewModel>, CreateOrderViewModel> bindingSet)
        {
            // The base bindings run first; this override only adds the status message view.
            base.CreateBindings(view, bindingSet);

            // Visibility follows IsMessageVisible, and the same child view model becomes the
            // view's data context.
            bindingSet
                .BindVisibility(SymbolStatusMessageView, model => model.SymbolStatusMessageViewModel.IsMessageVisible)
                .BindDataContext(SymbolStatusMessageView, model => model.SymbolStatusMessageViewModel);
        }
    }
}
