/*
 * Builds a full-screen screen where the user picks an equity stop-loss level, either by typing or
 * by dragging a slider, then confirms with an Apply button. Bindings connect both inputs to the
 * view model's EquityLevel, limit the slider to the view model's minimum and maximum, and format
 * values with the currency's digit count. Static text and a partly bold example paragraph are set
 * during localization.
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
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.SetEquityStopLoss
{
    public class SetEquityStopLossView : BaseFullScreenFragment<ISetEquityStopLossViewModel>
    {
        #region Fields

        /// <summary>
        /// Each property calls FindViewById on every access instead of caching the view.
        /// </summary>
        private Button Apply => FindViewById<Button>(2131233321);

        private TextView StopCopyingIfEquityDropsToTextView => FindViewById<TextView>(2131233328);

        private TextView DepositAssetNameTextView => FindViewById<TextView>(2131233322);

        private TextView DescriptionTextView => FindViewById<TextView>(2131233323);

        private TextView ExampleTextView => FindViewById<TextView>(2131233326);

        private NumericControl EquityNumericControl => FindViewById<NumericControl>(2131233325);

        private MoneySliderWithMinValue Slider => FindViewById<MoneySliderWithMinValue>(2131233327);

        protected override int LayoutId => 2131427543;

        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ISetEquityStopLossViewModel>, ISetEquityStopLossViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The numeric field and the slider both target EquityLevel, and the slider binding is
            // two-way, so dragging it updates the view model and, through it, the numeric field.
            // The slider's bounds are only read from the view model.
            bindingSet.BindClickAndEnability(Apply, vm => vm.ApplyCommand)
                .BindText(DepositAssetNameTextView, vm => vm.CurrencyNameViewModel.Value)
                .BindNumericWithValidationAndFormat(EquityNumericControl, vm => vm.EquityLevel, vm => vm.CurrencyDigitsViewModel.Value)
                .BindProperty(Slider, v => v.MinValue, vm => vm.MinEquityStopLoss, BindingMode.OneWay)
                .BindProperty(Slider, v => v.MaxValue, vm => vm.MaxEquityStopLoss, BindingMode.OneWay)
                .BindProperty(Slider, v => v.Value, vm => vm.EquityLevel, BindingMode.TwoWay)
                .BindOneWay(Slider, (v, value) => { v.SetCurrencyDigits(value); }, vm => vm.CurrencyDigitsViewModel.Value);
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
            // Apply is disabled before the delayed binding attaches, after which ApplyCommand
            // drives its enabled state.
            Apply.Enabled = false;
            return BindMode.Delayed;
        }

        private static SpannableStringBuilder GetFormattedExampleText()
        {
            var description = SetEquityStopLossDescriptionUtils.GetDescription();
            var result = new SpannableStringBuilder(description);
            // Bolds only the leading label, assuming the description starts with ExampleColon;
            // with an 8-character label, characters 0 to 7 are bold. ExclusiveExclusive keeps text
            // inserted at either edge from turning bold.
            result.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, MobileStrings.ExampleColon.Length, SpanTypes.ExclusiveExclusive);
            return result;
        }
    }
}
