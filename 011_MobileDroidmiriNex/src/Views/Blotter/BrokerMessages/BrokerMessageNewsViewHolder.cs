/*
 * Binds a plain broker news item to a recycler row: title, time and summary text, with the whole
 * item view wired to the item's details command. Unlike the order-creation holders it derives from
 * BaseRecyclerViewHolder, has no trade view or image, and does not track IsInVisibleArea.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;

namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
    public class BrokerMessageNewsViewHolder : BaseRecyclerViewHolder<IBrokerNewsItemViewModel>
    {
        public BrokerMessageNewsViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IBrokerNewsItemViewModel>, IBrokerNewsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(SummaryTextView, vm => vm.Summary)
                .BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand);
        }

        /// <summary>
        /// These properties call FindViewById on every access rather than caching the views.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(2131231101);
        private TextView TimeTextView => FindViewById<TextView>(2131231100);
        private TextView SummaryTextView => FindViewById<TextView>(2131231099);
    }
}
