/*
 * Binds an order-size view model to a composite control. A nested size control with a header gets
 * the size sub-view-model as its own data context. Two text views show the trade-side-aware
 * expected margin and the volume, and each is shown or hidden by its own view-model flag. Prebind
 * gives the nested control its data context directly and then reports a generic inflate mode.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls
{
    [Register("ctrader.SizeWithExpectedMarginControl")]
    public sealed class SizeWithExpectedMarginControl : BindableView<SizeWithExpectedMarginControl, ISizeWithExpectedMarginViewModel>
    {
        public SizeWithExpectedMarginControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The base view inflates this layout, and the three view ids looked up below come from it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.SizeWithExpectedMarginControl;

        public override InflatePriority InflatePriority => InflatePriority.SemiLazy;

        /// <summary>
        /// Each lookup property calls FindViewById on every access, so no view reference is cached
        /// in a field.
        /// </summary>
        private TextView VolumeTextView => FindViewById<TextView>(Resource.Id.Controls_VolumeValueTextView);

        private TextView ExpectedMarginTextView =>
            FindViewById<TextView>(Resource.Id.Controls_ExpectedMarginTextView);

        private SizeControlWithHeader SizeControlWithHeader =>
            FindViewById<SizeControlWithHeader>(Resource.Id.Controls_SizeControlWithHeader);

        protected override void CreateBindings(
            BindingDescriptionSet<SizeWithExpectedMarginControl, ISizeWithExpectedMarginViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The nested control binds against the size sub-view-model, not against this control's
            // whole view model.
            bindingSet.BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModelWithDescription);
            bindingSet.BindText(ExpectedMarginTextView, vm => vm.TradeSideAwareExpectedMarginDescription.Value);
            bindingSet.BindVisibility(ExpectedMarginTextView, vm => vm.IsExpectedMarginVisible);

            bindingSet.BindText(VolumeTextView, vm => vm.Volume.Value);
            bindingSet.BindVisibility(VolumeTextView, vm => vm.IsVolumeVisible);
        }

        /// <summary>
        /// Assigns the nested control's data context straight from the incoming view model. The
        /// base result is discarded, so GenericInflate is returned for every view model.
        /// </summary>
        public override BindMode Prebind(ISizeWithExpectedMarginViewModel viewModel)
        {
            base.Prebind(viewModel);

            SizeControlWithHeader.DataContext = viewModel.SizeViewModelWithDescription;

            return BindMode.GenericInflate;
        }
    }
}
