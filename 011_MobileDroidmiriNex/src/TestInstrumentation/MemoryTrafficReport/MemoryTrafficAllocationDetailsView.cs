/*
 * Full-screen view that lists allocations grouped by stack trace, with buttons to switch the sort
 * order, show or hide fully collected entries, and copy the data. The recycler gets a holder
 * factory and takes its items from AllocationsByStackTrace. Each button is bound to a view model
 * command that drives both its tap and its enabled state. The toggle and sort captions follow view
 * model properties, while the copy caption is set once in Localize.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
    public class MemoryTrafficAllocationDetailsView : BaseFullScreenFragment<IMemoryTrafficAllocationDetailsViewModel>
    {
        protected override int LayoutId
            => Resource.Layout.view_memory_traffic_allocation_details;

        DecoratedRecyclerView RecyclerView
            => FindViewById<DecoratedRecyclerView>(Resource.Id.recycler_view);

        Button SwitchSortingOrderButton
            => FindViewById<Button>(Resource.Id.switch_sorting_order_button);
        Button ToggleFullyCollectedEntriesButton
            => FindViewById<Button>(Resource.Id.toggle_fully_collected_entries_button);
        Button CopyToClipboardButton
            => FindViewById<Button>(Resource.Id.copy_to_clipboard_button);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IMemoryTrafficAllocationDetailsViewModel>, IMemoryTrafficAllocationDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Sets the factory the recycler calls for each row, so every item of
            // AllocationsByStackTrace is shown by MemoryTrafficAllocationByStackTraceViewHolder.
            RecyclerView.SetViewHolderCreator((itemView, context) => new MemoryTrafficAllocationByStackTraceViewHolder(itemView, context));
            bindingSet.BindItemsSource(RecyclerView, vm => vm.AllocationsByStackTrace);
            bindingSet.BindClickAndEnability(ToggleFullyCollectedEntriesButton, vm => vm.ToggleDisplayFullyCollectedObjectsCommand);
            // The caption follows IsFullyCollectedVisible: true gives "hide fully collected",
            // false gives "show fully collected".
            bindingSet.BindText(ToggleFullyCollectedEntriesButton, vm => vm.IsFullyCollectedVisible, isVisible => isVisible ? "hide fully collected" : "show fully collected");
            bindingSet.BindClickAndEnability(SwitchSortingOrderButton, vm => vm.SwitchSortingOrderCommand);
            // The caption is built by interpolation, so a SortingOrder value whose ToString is X
            // reads "sorted by X".
            bindingSet.BindText(SwitchSortingOrderButton, vm => vm.SortingOrder, (MemoryTrafficTestToolAllocationsSortingOrder order) => $"sorted by {order}");
            bindingSet.BindClickAndEnability(CopyToClipboardButton, vm => vm.CopyToClipboardCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Only the copy button gets a fixed caption here, because the other two buttons take
            // their text from bindings.
            CopyToClipboardButton.Text = "copy";
        }
    }
}
