/*
 * Stop-loss section of the pending-order modify screen, built on the symbol stop-loss base. Once
 * the layout is ready it shows the distance views. On top of the base bindings, it writes the view
 * model's estimated distance into the from-current text field.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("mirinex.PendingOrderStopLossControl")]
    public class PendingOrderStopLossControl : SymbolStopLossControlBase<PendingOrderStopLossControl, IModifyOrderStopLossViewModel>
    {
        public PendingOrderStopLossControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // This runs after base.OnLayoutReady, so the base has finished its own layout work
            // before the distance views are shown.
            ShowDistanceViews();
        }

        protected override void CreateBindings(BindingDescriptionSet<PendingOrderStopLossControl, IModifyOrderStopLossViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The distance is formatted through DecimalToStringConverter, while the pending-order
            // take-profit control uses a plain ToString call.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.FromCurrentText), vm => vm.EstimatedDistanceViewModel.Value, DecimalToStringConverter.Instance);
        }
    }
}
