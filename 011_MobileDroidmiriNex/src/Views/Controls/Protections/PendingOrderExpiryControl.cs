/*
 * Android view for a pending order's expiry option. A checkbox labelled with the localized Expiry
 * text is bound to the view model's IsEnabled. The expiry details live in a
 * PendingOrderExpiryControlLazyContent child that is inflated only once IsEnabled becomes true.
 * The child gets this control's view model as its data context, so its own bindings work against
 * IPendingOrderExpiryViewModel.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader.PendingOrderExpiryControl")]
    public sealed class PendingOrderExpiryControl : BindableView<PendingOrderExpiryControl, IPendingOrderExpiryViewModel>
    {
        public PendingOrderExpiryControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Highest;

        protected override int LayoutId => Resource.Layout.pending_order_expiry_view;

        /// <summary>
        /// The checkbox is looked up by id on every access rather than cached.
        /// </summary>
        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.checkbox);

        private PendingOrderExpiryControlLazyContent PendingOrderExpiryControlLazyContent => FindViewById<PendingOrderExpiryControlLazyContent>(Resource.Id.pendingOrderExpiryControlLazyContent);

        protected override void CreateBindings(BindingDescriptionSet<PendingOrderExpiryControl, IPendingOrderExpiryViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindChecked(CheckBox, vm => vm.IsEnabled)
                .BindOneWay(
                    view: this.PendingOrderExpiryControlLazyContent,
                    setter: (view, isVisible) =>
                    {
                        // Only true triggers inflation and false is ignored, so nothing here
                        // removes content that was inflated earlier.
                        if (isVisible) view.InflateOnDemand();
                    },
                    sourceProperty: vm => vm.IsEnabled)
                .BindDataContext(
                    view: this.PendingOrderExpiryControlLazyContent,
                    dataContextSelector: c => c);
        }

        protected override void Localize()
        {
            base.Localize();

            CheckBox.Text = MobileStrings.Expiry;
        }
    }
}
