/*
 * Take-profit section of the pending-order modify screen, derived from the generic symbol
 * protection control. It supplies the TakeProfit header and shows the distance views once the
 * layout is ready. It also adds one binding that writes the estimated distance into the
 * from-current text field.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Common.Domain.Trading.Protection;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Controls.Protections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{    
    [Register("mirinex.PendingOrderTakeProfitControl")]
    public sealed class PendingOrderTakeProfitControl : SymbolProtectionControl<PendingOrderTakeProfitControl, IModifyOrderTakeProfitViewModel> 
    {
        /// <summary>
        /// The initializer runs once when the object is created, so the header text is fixed from
        /// that point.
        /// </summary>
        protected override string Header { get; } = MobileStrings.TakeProfit;
        public PendingOrderTakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            ShowDistanceViews();
        }

        protected override void CreateBindings(BindingDescriptionSet<PendingOrderTakeProfitControl, IModifyOrderTakeProfitViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

			// Here the distance is turned into text with a plain ToString call rather than the
			// DecimalToStringConverter that the pending-order stop-loss control uses.
			bindingSet.BindText(FindViewById<TextView>(Resource.Id.FromCurrentText), vm => vm.EstimatedDistanceViewModel.Value, value => value.ToString());
        }
    }
}
