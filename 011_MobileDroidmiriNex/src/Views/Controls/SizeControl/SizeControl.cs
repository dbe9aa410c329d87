/*
 * Binds a size entry field, an editable spinner holding a decimal text and a list of predefined
 * values, to a size view model. Prebind writes the current value, the predefined list and the item
 * styling into the spinner, and CreateBindings then links the same targets to the view model,
 * adding validation errors for the value. The item styling follows the account's limited-risk flag
 * inverted: when that flag is false, list items are colored by their disabled state; otherwise
 * they show plain text. The inner spinner is looked up by id on each access rather than cached.
 */
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Controls.SizeControl
{
    [Register("mirinex.SizeControl")]

    public sealed class SizeControl
        : BindableView<SizeControl, ISizeViewModel>
    {
        /// <summary>
        /// Cap for the length filter added in OnAfterInflate; it counts every character of the
        /// text, so a decimal separator uses up one of the 14.
        /// </summary>
        private const int MaxTotalDigitsConstraint = 14;
        private bool _blurTextItemsInsideEditableBindableSpinnerIfDisabled;

        public SizeControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.size_control_layout;
        public override InflatePriority InflatePriority => InflatePriority.BindableView;

        public bool BlurTextItemsInsideEditableBindableSpinnerIfDisabled
        {
            get => _blurTextItemsInsideEditableBindableSpinnerIfDisabled;
            set
            {
                _blurTextItemsInsideEditableBindableSpinnerIfDisabled = value;

                if (_blurTextItemsInsideEditableBindableSpinnerIfDisabled)
                {
                    // Items render their DisplayValue text and are colored by IsDisabled; because
                    // of the null-conditional, setting this before the spinner exists only stores
                    // the flag.
                    EditableBindableSpinner?.Adapter.SetColoredTextItemView<SizeControlItem, decimal>(item => item.DisplayValue,
                        item => item.IsDisabled, ToStringConverter<decimal>.Instance);
                }
                else
                {
                    EditableBindableSpinner?.Adapter.SetPlainTextItemView<SizeControlItem, decimal>(item => item.DisplayValue);
                }
            }
        }

        public string Hint
        {
            // Write-only; when the spinner is not found the hint is dropped.
            set => EditableBindableSpinner?.SetHint(value);
        }

        public bool AllowEdit
        {
            get => EditableBindableSpinner.NotNull().AllowEdit;
            set => EditableBindableSpinner.NotNull().AllowEdit = value;
        }

        protected override void OnAfterInflate()
        {
            base.OnAfterInflate();

            // The decimal filter runs first and the length cap second, so typed or pasted text
            // must pass both.
            EditableBindableSpinner?.SetFilters(new IInputFilter[]
            {
                new DecimalInputFilter(27),
                new InputFilterLengthFilter(MaxTotalDigitsConstraint)
            });
        }

        public override BindMode Prebind(ISizeViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Set before the null check below; the setter tolerates a missing spinner, so the flag
            // is stored even when this method then throws.
            BlurTextItemsInsideEditableBindableSpinnerIfDisabled = !viewModel.IsLimitedRiskAccount;

            if (EditableBindableSpinner == null)
                throw new System.InvalidOperationException();

            // The initial text uses the same decimal converter as the text binding in
            // CreateBindings, so both produce the same format.
            EditableBindableSpinner.Text = DecimalToStringConverter.ConvertStatic(viewModel.SizeValuesViewModel.Value);

            EditableBindableSpinner.ItemsSource =
                viewModel.SizeValuesViewModel.PredefinedValues.Value;

            return BindMode.OneTime;
        }

        protected override void CreateBindings(BindingDescriptionSet<SizeControl, ISizeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindTextWithValidation(
                    EditableBindableSpinner.NotNull(),
                    vm => vm.SizeValuesViewModel.Value,
                    vm => vm.SizeValuesViewModel.Errors[nameof(vm.SizeValuesViewModel.Value)],
                    DecimalToStringConverter.Instance);

            bindingSet
                .BindProperty(
                    EditableBindableSpinner.NotNull(),
                    v => v.ItemsSource,
                    vm => vm.SizeValuesViewModel.PredefinedValues.Value);
            
            // Same inversion as in Prebind, so later changes to the flag re-run the setter and
            // swap the item view style.
            bindingSet.BindProperty(this, v => v.BlurTextItemsInsideEditableBindableSpinnerIfDisabled,
                vm => vm.IsLimitedRiskAccount, converter: InvertedBooleanConverter.Instance);
        }

        public void DisableError()
        {
            EditableBindableSpinner?.DisableError();
        }
        
        public bool DoNotMoveRegion => false;
        
        private SizeEditableBindableSpinner EditableBindableSpinner => FindViewById<SizeEditableBindableSpinner>(Resource.Id.editableSpinner);
    }
}
