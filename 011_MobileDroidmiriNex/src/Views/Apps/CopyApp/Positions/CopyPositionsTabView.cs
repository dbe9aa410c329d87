/*
 * Shows the copy-trading positions tab as a list with a header row and asks the view model for
 * more items when the list is scrolled to the bottom. The list and a small progress bar swap
 * visibility on the view model's IsReady flag.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Positions
{
    public sealed class CopyPositionsTabView : TabFragment<ICopyPositionsTabViewModel>
    {
        protected override int LayoutId => 2131427546;

        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(2131231896);
        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(2131231897);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICopyPositionsTabViewModel>, ICopyPositionsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Rows and the header get their holders from these factories, and the header's binding
            // context is the whole tab view model.
            RecyclerView.SetViewHolderCreator((i, context) => new CIdPositionRecyclerViewHolder(i, context));
            RecyclerView.SetHeaderViewHolderCreator((i, context) => new CIdPositionRecyclerViewHeader(i, context));

            bindingSet.BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Positions, BindingMode.OneWay)
                      .BindHeaderContext(RecyclerView, vm => vm)
                      .BindScrolledToBottom(RecyclerView, vm => vm.LoadMoreCommand);

            // The two visibility bindings are inverse: the list shows and the spinner is gone when
            // IsReady is true, and the reverse when it is false.
            bindingSet.BindVisibility(RecyclerView, vm => vm.IsReady, TrueToVisibleFalseToGoneConverter.Instance)
                      .BindVisibility(SmallProgressBar, vm => vm.IsReady, FalseToVisibleTrueToGoneConverter.Instance);
        }
    }
}
