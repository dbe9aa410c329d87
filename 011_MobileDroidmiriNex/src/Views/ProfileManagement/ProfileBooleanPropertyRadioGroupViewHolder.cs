/*
 * Row for a yes/no KYC property shown as two radio buttons bound to the same Value. The No button
 * goes through InvertedBooleanConverter, so the two buttons always show opposite states. The error
 * stored under "Value" drives a warning label, and IsEnabled turns both buttons on or off.
 * Localize sets the button captions in code.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileBooleanPropertyRadioGroupViewHolder : BaseRecyclerViewHolder<IKycProfileBooleanPropertyViewModel>
    {
        /// <summary>
        /// Both buttons are looked up with FindViewById on every access, not cached.
        /// </summary>
        private RadioButton YesRadioButton => FindViewById<RadioButton>(Resource.Id.YesRadioButton);
        private RadioButton NoRadioButton => FindViewById<RadioButton>(Resource.Id.NoRadioButton);

        public ProfileBooleanPropertyRadioGroupViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }
        
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileBooleanPropertyViewModel>, IKycProfileBooleanPropertyViewModel> bindingSet)
        {
            var titleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
            var warningMessage = view.FindViewById<TextView>(Resource.Id.WarningTextView);

	        bindingSet
		        .BindText(titleTextView, model => model.Title)
                .BindChecked(YesRadioButton, model => model.Value, BindingMode.TwoWay)
		        .BindChecked(NoRadioButton, model => model.Value, BindingMode.TwoWay, InvertedBooleanConverter.Instance)
                .BindText(warningMessage, vm => vm.Errors["Value"])
                .BindVisibility(warningMessage, vm => vm.Errors["Value"], NullOrEmptyStringToInvisibleOtherwiseVisibleConverter.Instance)
                .BindOneWay(YesRadioButton, (g, value) => g.Enabled = value, model => model.IsEnabled)
				.BindOneWay(NoRadioButton, (h, value) => h.Enabled = value, model => model.IsEnabled);
            
            base.CreateBindings(view, bindingSet);
        }

        protected override void Localize(View view)
        {
            // The captions come from the localized strings, not from a binding.
            YesRadioButton.Text = Mobile.LocalizedStrings.MobileStrings.Yes;
            NoRadioButton.Text = Mobile.LocalizedStrings.MobileStrings.No;
        }
    }
}
