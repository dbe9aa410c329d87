/*
 * Tab that lists a strategy provider's positions in a recycler view with a header row.
 * CreateBindings first installs the row and header holder factories, then binds the list, the
 * header context and the load-more command. A progress bar shows in place of the list until
 * IsReady is true.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Positions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
	public sealed class StrategyProviderPositionsTabView : TabFragment<IStrategyProviderPositionsTabViewModel>
	{
		protected override int LayoutId => 2131427552;

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IStrategyProviderPositionsTabViewModel>, IStrategyProviderPositionsTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The factories are installed before the items binding below, which may fill the list
			// straight away.
			RecyclerView.SetViewHolderCreator((i, context) => new CIdPositionRecyclerViewHolder(i, context));
			RecyclerView.SetHeaderViewHolderCreator((i, context) => new CIdPositionRecyclerViewHeader(i, context));

			// Rows receive the items of Positions, while the header receives the whole tab view
			// model as its context.
			bindingSet.BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Positions, Core.Binding.Bindings.BindingMode.Default).BindHeaderContext(RecyclerView, vm => vm);
			// Reaching the end of the list runs LoadMoreCommand, which lets the view model append
			// further positions.
			bindingSet.BindScrolledToBottom(RecyclerView, vm => vm.LoadMoreCommand);

			// The two converters are opposites on the same IsReady flag, so the list and the
			// progress bar swap; Gone also removes the hidden view from layout.
			bindingSet.BindVisibility(RecyclerView, vm => vm.IsReady, TrueToVisibleFalseToGoneConverter.Instance);
			bindingSet.BindVisibility(SmallProgressBar, vm => vm.IsReady, FalseToVisibleTrueToGoneConverter.Instance);
		}

		DecoratedRecyclerView RecyclerView => FindViewById<Mobile.Droid.miriNex.Views.Controls.RecyclerView.DecoratedRecyclerView>(2131233614);
		SmallProgressBar SmallProgressBar => FindViewById<Mobile.Droid.miriNex.Views.Main.SmallProgressBar>(2131233615);
	}
}
