/*
 * Take-profit variant of ProtectionControl that only supplies its Header text, read from
 * MobileStrings.TakeProfit once when the instance is created. It gets all of its layout and
 * bindings from the base class.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Protection;
using Mobile.ViewModels.Controls.Base;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader.TakeProfitControl")]
    public sealed class TakeProfitControl : ProtectionControl<TakeProfitControl, IProtectionViewModel>
    {
        protected override string Header { get; } = MobileStrings.TakeProfit;

        public TakeProfitControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
