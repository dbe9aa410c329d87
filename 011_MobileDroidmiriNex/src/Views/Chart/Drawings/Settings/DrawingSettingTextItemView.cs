/*
 * Recycler item holder for a free text drawing parameter. The text is bound with validation to
 * Value. The view model's MaxLength arrives through the MaxTextLength property, whose setter turns
 * it into an input length filter, and the hint is filled from localized strings.
 */
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingTextItemView : BaseRecyclerViewHolder<TextParameterViewModel>
    {
        private int _maxTextLength;

        public DrawingSettingTextItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.pattern_text_input_layout);

        public int MaxTextLength
        {
            get { return _maxTextLength; }
            // Each set replaces the whole filter array of the inner EditText with one
            // LengthFilter. With MaxLength 20, input beyond 20 characters is cut, and filters
            // added elsewhere are dropped.
            set
            {
                _maxTextLength = value;
                TextInputLayout?.EditText.SetFilters(new IInputFilter[]
                {
                    new InputFilterLengthFilter(value)
                });
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<TextParameterViewModel>, TextParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindTextWithValidation(TextInputLayout, vm => vm.Value)
                      .BindProperty(this, v => v.MaxTextLength, vm => vm.MaxLength);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            TextInputLayout.Hint = MobileStrings.TextAsSubject;
        }
    }
}
