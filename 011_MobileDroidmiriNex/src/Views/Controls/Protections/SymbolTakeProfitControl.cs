/*
 * Android take-profit toggle. A checkbox labelled with the localized TakeProfit text is bound to
 * IsEnabled, and the first time IsEnabled is true it also inflates the
 * SymbolTakeProfitControlLazyContent child. That child gets this control's view model as its data
 * context. Unlike the stop-loss control, the checkbox's Enabled flag is not bound here.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader.SymbolTakeProfitControl")]
    public sealed class SymbolTakeProfitControl : BindableView<SymbolTakeProfitControl, ISymbolTakeProfitViewModel>
    {
        public SymbolTakeProfitControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Highest;

        protected override int LayoutId => Resource.Layout.symbol_take_profit;

        protected override void CreateBindings(BindingDescriptionSet<SymbolTakeProfitControl, ISymbolTakeProfitViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled)
                .BindOneWay(this.SymbolTakeProfitControlLazyContent, (view, isVisible) => { if (isVisible) view.InflateOnDemand(); }, vm => vm.IsEnabled)
                .BindDataContext(this.SymbolTakeProfitControlLazyContent, c => c);
        }

        protected override void Localize()
        {
            base.Localize();

            IsEnabledCheckBox.Text = MobileStrings.TakeProfit;
        }

        /// <summary>
        /// Both views are looked up by id on every access.
        /// </summary>
        private SymbolTakeProfitControlLazyContent SymbolTakeProfitControlLazyContent => FindViewById<SymbolTakeProfitControlLazyContent>(Resource.Id.symbolTakeProfitControlLazyContent);

        private CheckBox IsEnabledCheckBox => FindViewById<CheckBox>(Resource.Id.isEnabledCheckBox);
    }
}
