/*
 * Recycler view holder for the footer row of an orders tab. The row holds one cancel-all button
 * that talks to an OrdersTabViewModelBase. CreateBindings connects the button's click, enabled
 * state and row visibility to the view model, and Localize sets the button caption from localized
 * strings.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class OrdersFooterRecyclerViewHolder : BaseRecyclerViewHolder<OrdersTabViewModelBase>
    {
        public OrdersFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)

        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<OrdersTabViewModelBase>, OrdersTabViewModelBase> bindingSet)
        {
            // Click and enabled state follow CancelAllCommand. Visibility is applied to the whole
            // row view, not just the button. When IsCancelAllVisible is false the converter yields
            // Gone rather than Invisible, so the footer takes up no space.
            bindingSet.BindClickAndEnability(CancelAllButton!, vm => vm.CancelAllCommand!).BindVisibility(view, vm => vm.IsCancelAllVisible, TrueToVisibleFalseToGoneConverter.Instance, null, null);
        }
        protected override void Localize(View view)
        {
            base.Localize(view);
            // The ! assumes CancelAllButton exists in the item layout; if it is missing, setting
            // Text throws.
            CancelAllButton!.Text = MobileStrings.CancelAll;
        }

        /// <summary>
        /// Looked up by id on every access and never cached.
        /// </summary>
        private Button? CancelAllButton => FindViewById<Button?>(Resource.Id.CancelAllButton);

    }
}
