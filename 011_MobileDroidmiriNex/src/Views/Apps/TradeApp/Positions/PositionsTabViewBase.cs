/*
 * An abstract tab fragment that shows positions in one of two recycler views: a flat list bound to
 * Positions, and an expandable list bound to AggregatedPositions. Both lists get the tab's view
 * model as header and footer context. Each list's visibility follows its own flag, and the list
 * collapses to Gone when its flag is false, so the view model decides which list appears. A small
 * progress bar shows while LoadingStatusViewModel.IsLoading is true. Subclasses only fix the
 * concrete view model type.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public abstract class PositionsTabViewBase<TViewModel> : TabFragment<TViewModel>
        where TViewModel : class, IPositionsTabViewModel
    {
        /// <summary>
        /// All three controls are looked up by id on each access, after the PositionsTabView layout
        /// has been inflated.
        /// </summary>
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.ProgressBar);
        private DecoratedRecyclerView NonAggregatedPositionsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.NonAggregatedPositionsRecyclerView);
        private DecoratedExpandableRecyclerView AggregatedPositionsRecyclerView => FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.AggregatedPositionsRecyclerView);

        public override InflatePriority InflatePriority => InflatePriority.PositionsTabInflatePriority;

        protected override int LayoutId => Resource.Layout.PositionsTabView;


        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The flat list builds every row with the same PositionsRecyclerViewHolder, and header
            // and footer holders are registered alongside it.
            NonAggregatedPositionsRecyclerView.SetViewHolderCreator((itemView, context) => new PositionsRecyclerViewHolder(itemView, context, false))
                                              .SetHeaderViewHolderCreator((itemView, context) => new PositionsHeaderRecyclerViewHolder(itemView, context))
                                              .SetFooterViewHolderCreator((itemView, context) => new PositionsFooterRecyclerViewHolder(itemView, context));

            // The header and footer bind to the tab view model itself, while the rows bind to the
            // items of Positions.
            bindingSet.BindHeaderContext(NonAggregatedPositionsRecyclerView, vm => vm)
                      .BindItemsSource(NonAggregatedPositionsRecyclerView, vm => vm.Positions)
                      .BindFooterContext(NonAggregatedPositionsRecyclerView, vm => vm);

            // The converter maps false to Gone rather than Invisible, so the hidden list takes no
            // space in the layout. If both flags were true, both lists would show.
            bindingSet.Bind(NonAggregatedPositionsRecyclerView)
                      .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                      .To(vm => vm.IsShowingPositionsTableView)
                      .WithConversion(TrueToVisibleFalseToGoneConverter.Instance, null);

            // No single item holder is registered here; instead, PositionItemTemplateSelector
            // chooses the row template for each item of the expandable source.
            AggregatedPositionsRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new PositionsHeaderRecyclerViewHolder(itemView, context))
                                           .SetFooterViewHolderCreator((itemView, context) => new PositionsFooterRecyclerViewHolder(itemView, context))
                                           .SetItemTemplateSelector(new PositionItemTemplateSelector<object>());

            // BindExpandableItemsSource is used in place of BindItemsSource because this view is
            // the expandable recycler.
            bindingSet.BindHeaderContext(AggregatedPositionsRecyclerView, vm => vm)
                      .BindExpandableItemsSource(AggregatedPositionsRecyclerView, vm => vm.AggregatedPositions)
                      .BindFooterContext(AggregatedPositionsRecyclerView, vm => vm);

            bindingSet.Bind(AggregatedPositionsRecyclerView)
                      .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                      .To(vm => vm.IsShowingAggregatedPositions)
                      .WithConversion(TrueToVisibleFalseToGoneConverter.Instance, null);

            // The binding path reaches through the nested LoadingStatusViewModel, so the bar
            // tracks that object's IsLoading and does not depend on either list's visibility flag.
            bindingSet.BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);
        }

    }
}
