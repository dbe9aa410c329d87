/*
 * Shows a full-screen list of the view model's Items in a decorated recycler view, with each row
 * built by a FeatureRecyclerViewHolder.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.Features;

namespace Mobile.Droid.miriNex.TestInstrumentation.Features
{
    public class LoadedFeatureMonitorView : BaseFullScreenFragment<ILoadedFeatureMonitorViewModel>
    {
        protected override int LayoutId => Resource.Layout.loaded_feature_recycler_view_layout;
        
        private DecoratedRecyclerView RecyclerView => this.FindViewById<DecoratedRecyclerView>(Resource.Id.recycler_view);
        
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ILoadedFeatureMonitorViewModel>, ILoadedFeatureMonitorViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The holder creator is installed before ItemsSource is bound, so it is in place
            // before any item reaches the list through the binding. Each call receives the
            // inflated item view and its context.
            RecyclerView.SetViewHolderCreator((itemView, context) => new FeatureRecyclerViewHolder(itemView, context));

            bindingSet.BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Items);
        }
    }
}
