/*
 * Base for order tab fragments that inflate the orders layout and set up its list. CreateBindings
 * gives the list factories for header, row and footer holders. It then binds the header and footer
 * to the tab view model itself and the rows to its Items collection. A placeholder view's
 * visibility follows the loading flag.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Common.Domain.Application;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Localization;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Core.Binding.Converters;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.TestTools.Performance;
using Core.Binding.Core;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Common.Domain.Symbols.SymbolStatus;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public abstract class OrdersTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, IOrdersTabViewModel
    {
        protected override int LayoutId => Resource.Layout.OrdersTabView;

	    protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

	        var orders = view.FindViewById<DecoratedRecyclerView>(Resource.Id.OrdersView).NotNull();
	        // Each factory receives the inflated item view and a binding context and returns a new
	        // holder. The header and footer holders get the whole view model as their context
	        // through the bindings below.
	        orders.SetViewHolderCreator((itemView, context) => new OrdersRecyclerViewHolder(itemView, context));
	        orders.SetHeaderViewHolderCreator((itemView, context) => new OrdersHeaderRecyclerViewHolder(itemView, context));
	        orders.SetFooterViewHolderCreator((itemView, context) => new OrdersFooterRecyclerViewHolder(itemView, context));

            bindingSet
                .BindHeaderContext(orders, vm => vm)
                .BindItemsSource(orders, vm => vm.Items)
                .BindFooterContext(orders, vm => vm);

            bindingSet.Bind(view.FindViewById(Resource.Id.OrdersPlaceholder)).Visibility(vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
