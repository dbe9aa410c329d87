/*
 * Android stop-loss toggle. A checkbox labelled with the localized StopLoss text is bound to
 * IsEnabled for its checked state and to the stop-loss state for its Enabled flag. The detailed
 * stop-loss inputs sit in a SymbolStopLossControlLazyContent child that is inflated only once
 * IsEnabled becomes true. That child uses this control's view model as its data context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Common.Domain.Protection.StopLoss;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader.SymbolStopLossControl")]
    public sealed class SymbolStopLossControl : BindableView<SymbolStopLossControl, ISymbolStopLossViewModel>
    {
        public SymbolStopLossControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// The highest inflate priority is the same as in the other protection controls here.
        /// </summary>
        public override InflatePriority InflatePriority => InflatePriority.Highest;

        protected override int LayoutId => Resource.Layout.symbol_stop_loss;

        protected override void CreateBindings(BindingDescriptionSet<SymbolStopLossControl, ISymbolStopLossViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The checkbox is enabled only when StopLossStateViewModel.Value equals
            // StopLossState.FullAccess; in any other state it stays greyed out but keeps its checked
            // value.
            bindingSet
                .BindChecked(this.IsEnabledCheckBox, vm => vm.IsEnabled)
                .BindProperty(
                    this.IsEnabledCheckBox,
                    v => v.Enabled,
                    model => model.StopLossStateViewModel.Value,
                    EqualsToBooleanConverter.Instance,
                    StopLossState.FullAccess)
                .BindOneWay(
                    view: this.SymbolStopLossControlLazyContent,
                    setter: (view, isVisible) =>
                    {
                        // Each true value calls InflateOnDemand, and a false value never undoes an
                        // earlier inflation.
                        if (isVisible) view.InflateOnDemand();
                    },
                    sourceProperty: vm => vm.IsEnabled)
                .BindDataContext(this.SymbolStopLossControlLazyContent, c => c);
        }

        protected override void Localize()
        {
            base.Localize();

            IsEnabledCheckBox.Text = MobileStrings.StopLoss;
        }

        /// <summary>
        /// Both views are resolved by id on every access, so neither is cached.
        /// </summary>
        private CheckBox IsEnabledCheckBox => FindViewById<CheckBox>(Resource.Id.isEnabledCheckBox);

        private SymbolStopLossControlLazyContent SymbolStopLossControlLazyContent => FindViewById<SymbolStopLossControlLazyContent>(Resource.Id.symbolStopLossControlLazyContent);
    }
}
