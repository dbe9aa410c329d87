/*
 * Binds a child size control to the nested size view model and gives it a hint built from the size
 * name and the size kind description. Prebind sets the child's data context and a hint made of the
 * name alone, then returns UntilRebind. CreateBindings binds the same data context and keeps the
 * hint in the combined form, updating it whenever either string changes.
 */
using Android.Content;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Core.Binding.Combiners;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls
{
    [global::Android.Runtime.Register("ctrader.SizeControlWithHeader")]
    public sealed class SizeControlWithHeader : BindableConstraintView<SizeControlWithHeader, ISizeViewModelWithDescription>
    {
        public SizeControlWithHeader(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => 2131427931;
        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override void CreateBindings(BindingDescriptionSet<SizeControlWithHeader, ISizeViewModelWithDescription> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The tuple combiner joins both strings into one value, so the lambda sees Item1 and
            // Item2 together. For example, a SizeName of "Volume" with a SizeKindDescription of
            // "Lots" gives the hint "Volume (Lots)".
            bindingSet.BindDataContext(SizeControl, vm => vm.SizeViewModel).BindOneWayCombining(SizeControl, (v, t) =>
            {
                v.Hint = t.Item1 + " (" + t.Item2 + ")";
            }, TupleCombiner<string, string>.Instance, vm => vm.SizeName, vm => vm.SizeKindDescription);
        }

        public override BindMode Prebind(ISizeViewModelWithDescription viewModel)
        {
            base.Prebind(viewModel);

            // This gives the child its view model directly, before the binding set is used. The
            // hint here carries only the name, and the combined binding sets the longer form.
            SizeControl.DataContext = viewModel.SizeViewModel;
            SizeControl.Hint = viewModel.SizeName;

            return BindMode.UntilRebind;
        }

        public bool DoNotMoveRegion => false;

        /// <summary>
        /// The child is looked up by id on every access instead of being held in a field.
        /// </summary>
        private SizeControl SizeControl => FindViewById<SizeControl>(2131233466);
    }
}
