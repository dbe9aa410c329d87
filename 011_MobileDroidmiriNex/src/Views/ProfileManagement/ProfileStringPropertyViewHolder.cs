/*
 * Binds one editable string property row to the single DecoratedEditText found by its input id.
 * The row shows the model's value, uses the title as the hint and shows the error-or-warning text.
 * HasWarnings chooses the error text style and the background, and the property kind sets the
 * input type and text direction through converters. Its bindings are added before the base class's
 * bindings.
 */
using System.Windows.Input;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	public class ProfileStringPropertyViewHolder : BaseRecyclerViewHolder<KycProfileStringPropertyViewModel>
	{
		public ProfileStringPropertyViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<KycProfileStringPropertyViewModel>, KycProfileStringPropertyViewModel> bindingSet)
		{
			// The whole row binds through this one control, so a row layout without this id has
			// nothing to bind to.
			var textInput = view.FindViewById<DecoratedEditText>
				(Resource.Id.PropertyValueTextInput);

			bindingSet
				.BindProperty(textInput, input => input.Error, vm => vm.ErrorOrWarning)
				.BindProperty(textInput, input => input.ErrorTextAppearance, vm => vm.HasWarnings,
					BoolToResourceConverter.Instance,
					new BoolToIntConverterValues(Resource.Style.WarningErrorText, Resource.Style.ErrorErrorText))
				.BindProperty(textInput, input => input.BackgroundColorResourceId, vm => vm.HasWarnings,
					BoolToResourceConverter.Instance,
					new BoolToIntConverterValues(Resource.Color.mobile_background_tertiary, Android.Resource.Color.Transparent))
				.BindProperty(textInput, v => v.Text, vm => vm.Value)
				.BindEnability(textInput, model => model.IsEnabled)
				.BindProperty(textInput, "Hint", model => model.Title)
				.BindProperty(textInput, text => text.InputType, model => model.Kind,
					StringPropertyKindToInputTypesConverter.Instance)
				.BindProperty(textInput, text => text.TextDirection, model => model.Kind,
					StringPropertyKindToTextDirectionConverter.Instance);


			// Base bindings are added after this row's own bindings.
			base.CreateBindings(view, bindingSet);
		}
	}
}
