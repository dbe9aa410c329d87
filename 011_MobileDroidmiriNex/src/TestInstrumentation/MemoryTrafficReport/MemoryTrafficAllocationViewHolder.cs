/*
 * Shows one row of the per-type allocation list: the type name as the title, three counters for
 * allocations, collections and remaining objects, and a Details button.
 * MemoryTrafficReportTestToolAllocationsTabView creates these holders for its recycler, and the
 * base holder supplies each row's view model to these bindings. Captions are fixed literals set in
 * Localize, while the counts and the button follow the view model.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.MemoryTraffic;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
    public class MemoryTrafficAllocationViewHolder : BaseRecyclerViewHolder<IMemoryTrafficAllocationViewModel>
    {
        /// <summary>
        /// Each property repeats FindViewById on every read, so no view reference is kept between
        /// calls.
        /// </summary>
        TextView TitleTextView
            => FindViewById<TextView>(Resource.Id.title_text_view);
        TextView AllocatedTextView
            => FindViewById<TextView>(Resource.Id.allocated_text_view);
        TextView AllocatedCountTextView
            => FindViewById<TextView>(Resource.Id.allocated_count_text_view);
        TextView CollectedTextView
            => FindViewById<TextView>(Resource.Id.collected_text_view);
        TextView CollectedCountTextView
            => FindViewById<TextView>(Resource.Id.collected_count_text_view);
        TextView RemainingTextView
            => FindViewById<TextView>(Resource.Id.remaining_text_view);
        TextView RemainingCountTextView
            => FindViewById<TextView>(Resource.Id.remaining_count_text_view);
        Button ShowDetailsButton
            => FindViewById<Button>(Resource.Id.show_details_button);

        public MemoryTrafficAllocationViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IMemoryTrafficAllocationViewModel>, IMemoryTrafficAllocationViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // This row is keyed by TypeName, where the stack trace holder uses StackTrace.
            bindingSet.BindText(TitleTextView, vm => vm.TypeName);
            // The counts appear as plain ToString text next to the separate caption views that
            // Localize fills.
            bindingSet.BindOneWay(AllocatedCountTextView, (v, value) => v.Text = value.ToString(), vm => vm.TotalAllocations);
            bindingSet.BindOneWay(CollectedCountTextView, (v, value) => v.Text = value.ToString(), vm => vm.TotalCollections);
            bindingSet.BindOneWay(RemainingCountTextView, (v, value) => v.Text = value.ToString(), vm => vm.Remaining);
            // A tap runs ShowDetailsCommand, and the button's enabled state is bound to the same
            // command.
            bindingSet.BindClickAndEnability(ShowDetailsButton, vm => vm.ShowDetailsCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            AllocatedTextView.Text = "Allocated:";
            CollectedTextView.Text = "Collected:";
            RemainingTextView.Text = "Remaining:";
            // The button gets its caption here because no binding sets its text.
            ShowDetailsButton.Text = "Details";
        }
    }
}
