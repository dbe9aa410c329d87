/*
 * Allocations tab of the memory traffic report, listing allocations per type with buttons to
 * switch the sort order, toggle fully collected entries and copy the data. It inflates its own
 * layout, builds each row with MemoryTrafficAllocationViewHolder and takes the items from
 * Allocations. Every button's tap and enabled state come from a view model command. The toggle and
 * sort captions are bound to view model properties, and the copy caption is set once in Localize.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport.Tabs
{
    public class MemoryTrafficReportTestToolAllocationsTabView : TabFragment<IMemoryTrafficReportTestToolAllocationsTabViewModel>
    {
        protected override int LayoutId
            => Resource.Layout.view_memory_traffic_allocations_tab;

        /// <summary>
        /// Like the button properties below, this runs FindViewById on every access.
        /// </summary>
        DecoratedRecyclerView RecyclerView
            => FindViewById<DecoratedRecyclerView>(Resource.Id.recycler_view);

        Button SwitchSortingOrderButton
            => FindViewById<Button>(Resource.Id.switch_sorting_order_button);
        Button ToggleFullyCollectedEntriesButton
            => FindViewById<Button>(Resource.Id.toggle_fully_collected_entries_button);
        Button CopyToClipboardButton
            => FindViewById<Button>(Resource.Id.copy_to_clipboard_button);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IMemoryTrafficReportTestToolAllocationsTabViewModel>, IMemoryTrafficReportTestToolAllocationsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each item in Allocations is shown by MemoryTrafficAllocationViewHolder, whose
            // Details button runs that item's own command.
            RecyclerView.SetViewHolderCreator((itemView, context) => new MemoryTrafficAllocationViewHolder(itemView, context));
            bindingSet.BindItemsSource(RecyclerView, vm => vm.Allocations);
            bindingSet.BindClickAndEnability(ToggleFullyCollectedEntriesButton, vm => vm.ToggleDisplayFullyCollectedObjectsCommand);
            // For example, when IsFullyCollectedVisible is true the button reads "hide fully
            // collected", so the caption names the action a tap takes.
            bindingSet.BindText(ToggleFullyCollectedEntriesButton, vm => vm.IsFullyCollectedVisible, isVisible => isVisible ? "hide fully collected" : "show fully collected");
            bindingSet.BindClickAndEnability(SwitchSortingOrderButton, vm => vm.SwitchSortingOrderCommand);
            // The caption interpolates the current SortingOrder, so it reads "sorted by " followed
            // by that value's ToString.
            bindingSet.BindText(SwitchSortingOrderButton, vm => vm.SortingOrder, (MemoryTrafficTestToolAllocationsSortingOrder order) => $"sorted by {order}");
            bindingSet.BindClickAndEnability(CopyToClipboardButton, vm => vm.CopyToClipboardCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The copy button's caption is the only one set here, because the other buttons are
            // captioned by bindings.
            CopyToClipboardButton.Text = "copy";
        }
    }
}
