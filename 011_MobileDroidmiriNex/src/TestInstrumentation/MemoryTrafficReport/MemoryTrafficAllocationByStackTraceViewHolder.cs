/*
 * Shows one row of the per-stack-trace allocation list: the stack trace as the title, plus three
 * counters for allocations, collections and remaining objects. MemoryTrafficAllocationDetailsView
 * creates these holders for its recycler. The base holder hands each row's view model to the
 * bindings made here. Caption text is fixed in Localize, while the numbers come from one-way
 * bindings.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.MemoryTraffic;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
    public class MemoryTrafficAllocationByStackTraceViewHolder : BaseRecyclerViewHolder<IMemoryTrafficAllocationByStackTraceViewModel>
    {
        /// <summary>
        /// Each of these properties calls FindViewById on every read instead of caching the view,
        /// so every access repeats the lookup in the item view.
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

        public MemoryTrafficAllocationByStackTraceViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IMemoryTrafficAllocationByStackTraceViewModel>, IMemoryTrafficAllocationByStackTraceViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(TitleTextView, vm => vm.StackTrace);
            // Each count is shown as its plain ToString form with no caption of its own; the
            // caption sits in the paired label view that Localize fills.
            bindingSet.BindOneWay(AllocatedCountTextView, (v, value) => v.Text = value.ToString(), vm => vm.TotalAllocations);
            bindingSet.BindOneWay(CollectedCountTextView, (v, value) => v.Text = value.ToString(), vm => vm.TotalCollections);
            bindingSet.BindOneWay(RemainingCountTextView, (v, value) => v.Text = value.ToString(), vm => vm.Remaining);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The captions are fixed English literals rather than resources, and each one matches
            // a count view bound in CreateBindings.
            AllocatedTextView.Text = "Allocated:";
            CollectedTextView.Text = "Collected:";
            RemainingTextView.Text = "Remaining:";
        }
    }
}
