/*
 * Edits an optional market range value, measured in pips, behind a checkbox that switches it on or
 * off. The numeric field is bound with validation and bounded by the view model's minimum and
 * maximum. The checkbox state decides whether the value group is shown. Prebind copies the current
 * value and enabled state onto the views before the bindings are created.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Localization;
using AppContext = Android.Content.Context;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.MarketRangeControl")]
    public class MarketRangeControl : BindableView<MarketRangeControl, IMarketRangeViewModel>
    {
        #region Constructors

        public MarketRangeControl(AppContext context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        #endregion

        #region Overrides

        protected override int LayoutId => Resource.Layout.order_market_range_details;

        protected override void CreateBindings(BindingDescriptionSet<MarketRangeControl, IMarketRangeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The property is named by the string "Value", so renaming the control's property
            // breaks this binding silently.
            bindingSet.BindWithValidation(ValueControl, "Value",
                    vm => vm.Value)
                .BindOneWay(ValueControl, (view, value) => view.MinValue = value,
                    vm => vm.MinValue)
                .BindOneWay(ValueControl, (view, value) => view.MaxValue = value,
                    vm => vm.MaxValue)
                .BindProperty(ValueControl, v => v.MaxDigitsAfterDot, vm => vm.DigitsInfoViewModel, vm => vm?.Value?.PointDigits ?? 6);
            
            bindingSet.BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled);
            // Content is a ConstraintLayout Group, so hiding it hides every view the group
            // references, not just one child.
            bindingSet.BindVisibility(Content, vm => vm.IsEnabled);
        }

        protected override void Localize()
        {
            base.Localize();

            IsEnabledCheckBox.Text = MobileStrings.MarketRange;
            // The hint text is resolved per broker through the root resolver on each Localize
            // call, rather than taken from MobileStrings.
            ValueControl.Hint = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
        }

        public override BindMode Prebind(IMarketRangeViewModel viewModel)
        {
            base.Prebind(viewModel);

            ValueControl.Value = viewModel.Value;
            IsEnabledCheckBox.Checked = viewModel.IsEnabled;
            // Disabled means Gone, so the hidden value group takes no space in the layout.
            Content.Visibility = TrueToVisibleFalseToGoneConverter.Instance.Convert(viewModel.IsEnabled);

            return BindMode.Bind;
        }

        #endregion

        #region Properties

        private MaterialIncrementableNumericControl ValueControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.value);

        private CheckBox IsEnabledCheckBox => FindViewById<CheckBox>(Resource.Id.is_enabled);

        private Group Content => FindViewById<Group>(Resource.Id.value_caption_wrapper);

        #endregion
    }
}
