/*
 * Recycler view holder for a header row in the news list; it binds the row's title text to the
 * Title of its HeaderNewsInfoViewModel.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.News;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class HeaderNewsInfoViewHolder : BaseRecyclerViewHolder<HeaderNewsInfoViewModel>
    {
        public HeaderNewsInfoViewHolder(Android.Views.View itemView, CoreBinding.Binding.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<HeaderNewsInfoViewModel>, HeaderNewsInfoViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The lookup uses the item view passed in, so the row layout must contain a TextView
            // with id title_text_view.
            var titleTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.title_text_view);

            bindingSet.BindText(titleTextView, vm => vm.Title);
        }
    }
}
