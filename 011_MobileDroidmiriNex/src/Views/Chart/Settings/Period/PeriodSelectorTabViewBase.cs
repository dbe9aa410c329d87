/*
 * Shared base for the period selector tabs: it inflates the tab layout, finds its decorated
 * recycler view and binds that view to the tab view model. Rows are created as
 * PeriodSelectorRecyclerViewHolder, the list content follows Items, and the scroll position
 * follows IndexToScroll.
 */
using System;
using Android.Runtime;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Settings.Period;
using Core.Framework.Extension.Extensions;
using Android.Views;
using OldRC = Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public abstract class PeriodSelectorTabViewBase : TabFragment<PeriodSelectorTabViewModelBase>
    {
        protected override int LayoutId => Resource.Layout.period_selector_tab_index;

        /// <summary>
        /// Looked up from the fragment's View on each access, so it can only be used once the
        /// layout exists.
        /// </summary>
        private OldRC.DecoratedRecyclerView DecoratedRecyclerView => View.FindViewById<OldRC.DecoratedRecyclerView>(Resource.Id.dynamic_list);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<PeriodSelectorTabViewModelBase>, PeriodSelectorTabViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The holder creator is set before the items source is bound, so the rows built for
            // the bound items get the period row bindings.
            DecoratedRecyclerView.NotNull().SetViewHolderCreator((itemView, context) => new PeriodSelectorRecyclerViewHolder(itemView, context));

            bindingSet.BindItemsSource(DecoratedRecyclerView, vm => vm.Items)
                .BindIndexToScroll(DecoratedRecyclerView, vm => vm.IndexToScroll);
        }

        public bool DoNotMoveRegion => throw new InvalidOperationException();
    }
}
