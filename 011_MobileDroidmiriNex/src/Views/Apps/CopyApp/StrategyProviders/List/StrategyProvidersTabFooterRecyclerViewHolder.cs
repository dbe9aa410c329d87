/*
 * Shows the footer row of the strategy providers list, where a progress bar is visible only while
 * the view model reports that more items can be loaded.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class StrategyProvidersTabFooterRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProvidersTabFooterViewModel>
    {
        public StrategyProvidersTabFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProvidersTabFooterViewModel>, IStrategyProvidersTabFooterViewModel> bindingSet)
        {
            // Keeps the base class bindings before adding the progress bar binding.
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindVisibility(ProgressBar, vm => vm.CanLoadMore);
        }

        private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.Progress);
        /// <summary>
        /// This property returns true for every instance.
        /// </summary>
        public bool DoNotMoveRegion => true;
    }
}
