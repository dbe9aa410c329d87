/*
 * Shows a full-screen form where the user sets the equity level at which copying stops, either by
 * typing a number or by dragging a slider. Both controls are bound to the view model's
 * EquityLevel, the slider two-way, while the slider's range and the decimal places of both
 * controls come from the view model. Prebind disables Apply before binding, and Localize fills in
 * the static texts, with the example's leading label in bold.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.SetEquityStopLoss
{
    public class SetEquityStopLossView : BaseFullScreenFragment<ISetEquityStopLossViewModel>
    {
        protected override int LayoutId => Resource.Layout.SetEquityStopLossView;

        /// <summary>
        /// Each of these properties calls FindViewById on every access instead of caching the view,
        /// so each read goes through the view lookup.
        /// </summary>
        private Button Apply => FindViewById<Button>(Resource.Id.Apply);
        private TextView StopCopyingIfEquityDropsToTextView => FindViewById<TextView>(Resource.Id.StopCopyingIfEquityDropsToTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.DescriptionTextView);
        private TextView ExampleTextView => FindViewById<TextView>(Resource.Id.ExampleTextView);
        private MaterialNumericControl EquityNumericControl => FindViewById<MaterialNumericControl>(Resource.Id.equityNumericControl);
        private MoneySliderWithMinValue Slider => FindViewById<MoneySliderWithMinValue>(Resource.Id.slider);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISetEquityStopLossViewModel>, ISetEquityStopLossViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The numeric control's hint shows the currency name in parentheses, so a value of
            // "EUR" gives "(EUR)".
            bindingSet
                .BindClickAndEnability(Apply, vm => vm.ApplyCommand)
                .BindOneWay(EquityNumericControl,
                    (v, value) => v.Hint = $"({value})",
                    vm => vm.CurrencyNameViewModel.Value)
                .BindNumericWithValidation(EquityNumericControl, vm => vm.EquityLevel)
                .BindOneWay(EquityNumericControl,
                    (v, value) => v.MaxDigitsAfterDot = value,
                    vm => vm.CurrencyDigitsViewModel.Value)
                .BindProperty(Slider, v => v.MinValue, vm => vm.MinEquityStopLoss, BindingMode.OneWay)
                .BindProperty(Slider, v => v.MaxValue, vm => vm.MaxEquityStopLoss, BindingMode.OneWay)
                .BindProperty(Slider, v => v.Value, vm => vm.EquityLevel, BindingMode.TwoWay)
                .BindOneWay(Slider, (v, value) => v.SetCurrencyDigits(value), vm => vm.CurrencyDigitsViewModel.Value);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            ((TextView)Apply).Text = MobileStrings.Apply;
            StopCopyingIfEquityDropsToTextView.Text = MobileStrings.StopCopyingIfEquityDropsToColon;
            DescriptionTextView.Text = MobileStrings.EquityStopLossDescription;
            ExampleTextView.TextFormatted = GetFormattedExampleText();
        }

        public override BindMode Prebind(ISetEquityStopLossViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Apply starts disabled, so it cannot be tapped until the binding to ApplyCommand sets
            // its enabled state.
            Apply.Enabled = false;

            return BindMode.Start;
        }

        private static SpannableStringBuilder GetFormattedExampleText()
        {
            var span = new SpannableStringBuilder(SetEquityStopLossDescriptionUtils.GetDescription());
            // Only the first ExampleColon.Length characters are bold, so the description must
            // begin with that label; for a seven-character label, indexes 0 to 6 are styled. With
            // ExclusiveExclusive, text inserted at either edge of that range does not become bold.
            span.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, MobileStrings.ExampleColon.Length, SpanTypes.ExclusiveExclusive);
            return span;
        }
    }
}
