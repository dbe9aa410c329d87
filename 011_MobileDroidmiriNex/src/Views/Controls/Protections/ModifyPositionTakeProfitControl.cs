/*
 * Take-profit section of a modify-position screen. It adds only a localized title to the shared
 * modify-position protection base, so its layout, bindings and behaviour all come from that base.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Protections;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("mirinex.ModifyPositionTakeProfitControl")]
    public sealed class ModifyPositionTakeProfitControl : ModifyPositionProtectionControlBase<ModifyPositionTakeProfitControl, IModifyPositionTakeProfitViewModel>
    {
        public ModifyPositionTakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override string Title => MobileStrings.TakeProfit;
    }
}
