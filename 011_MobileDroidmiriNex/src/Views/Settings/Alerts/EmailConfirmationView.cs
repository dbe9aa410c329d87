/*
 * Custom constraint-layout view bound to an IEmailConfirmationViewModel. It shows an information
 * text, a button that sends a confirmation link and an error line. A parent sets its view model
 * through a data-context binding, so all of its content follows whichever view model it receives.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Accounts.EmailConfirmation;


namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{

	/// <summary>
	/// The registered name lets layout XML refer to this view as mirinex.EmailConfirmationView.
	/// </summary>
	[Register("mirinex.EmailConfirmationView")]
	public class EmailConfirmationView : BindableConstraintView<EmailConfirmationView, IEmailConfirmationViewModel>
	{
		/// <summary>
		/// Both Android constructor shapes are covered by one constructor, because attributeSet
		/// defaults to null. This lets the view be inflated from XML and also created in code.
		/// </summary>
		public EmailConfirmationView(Context context, IAttributeSet attributeSet = null) 
			: base(context, attributeSet)
		{
		}
        protected override int LayoutId => Resource.Layout.EmailConfirmationView;


        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<EmailConfirmationView, IEmailConfirmationViewModel> bindingSet)
		{

			// The send button is hidden once IsEmailConfirmed is true. While shown, its title is
			// bound, and both its clicks and its enabled state come from
			// SendConfirmationLinkCommand.
			bindingSet.BindText(InformationTextView, vm => vm.InformationText)
                        .BindInvertedVisibility(SendConfirmationLinkButton, vm => vm.IsEmailConfirmed)
                        .BindText(SendConfirmationLinkButton, vm => vm.SendConfirmationLinkButtonTitle)
                        .BindClickAndEnability(SendConfirmationLinkButton, vm => vm.SendConfirmationLinkCommand)
                        .BindText(ErrorMessageTextView, vm => vm.ErrorMessage)
                        .BindVisibility(ErrorMessageTextView, vm => vm.ErrorMessage, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
                        ;
		}

        #region Views

        private TextView InformationTextView => FindViewById<TextView>(Resource.Id.InformationTextView);
        private TextView ErrorMessageTextView => FindViewById<TextView>(Resource.Id.ErrorMessageTextView);
        private Button SendConfirmationLinkButton => FindViewById<Button>(Resource.Id.SendConfirmationLinkButton);

        #endregion Views
    }

}
