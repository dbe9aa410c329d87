/*
 * Login form shown inside the authentication screen and bound to an ISolsatoCIdLoginViewModel. The
 * email-or-ID field and the password field bind through validation, and the keep-logged-in box
 * binds its checked state. The buttons and links run the view model's commands, and their enabled
 * state follows those commands. The two social sign-in buttons are optional in the layout, so both
 * binding and labelling skip them when the lookup returns null.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.CId.Solsato;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
	/// <summary>
	/// The Register attribute fixes the Java type name, which is the name a layout file uses to
	/// inflate this view.
	/// </summary>
	[Register("ctrader.SolsatoCIdLoginView")]
	public class SolsatoCIdLoginView : BindableView<SolsatoCIdLoginView, ISolsatoCIdLoginViewModel>
	{
		public SolsatoCIdLoginView(Context context) : base(context)
		{
		}

		/// <summary>
		/// Constructor used when the view is inflated from layout XML; the attribute set may be
		/// null.
		/// </summary>
		public SolsatoCIdLoginView(Context context, [CanBeNull] IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.Hub_CId_Solsato_SolsatoCIdLoginView;

		protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<SolsatoCIdLoginView, ISolsatoCIdLoginViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// Both text fields bind through BindTextWithValidation on their TextInputLayout
			// wrappers, not on the inner edit fields.
			bindingSet.BindTextWithValidation(EmailOrCTraderIdTextInputLayout, model => model.EmailOrCtid);
			bindingSet.BindTextWithValidation(PasswordTextInputLayout, model => model.Password);
			bindingSet.BindChecked(KeepMeLoggedInCheckBox, model => model.IsKeepMeLoggedInSelected);
			bindingSet.BindClickAndEnability(LoginButton, vm => vm.LoginCommand);
			bindingSet.BindClickAndEnability(CreateANewAccountHyperlinkView, vm => vm.ShowHubCreateAccountViewCommand);
			
			// Each social button is looked up twice, once for the check and once for the binding;
			// a layout without the button leaves its command unbound.
			if(LoginWithGoogleButton != null)
			{
			bindingSet.BindClickAndEnability(LoginWithGoogleButton, vm => vm.LoginWithGoogleCommand);
			}

			if(LoginWithFacebookButton != null)
			{
			bindingSet.BindClickAndEnability(LoginWithFacebookButton, vm => vm.LoginWithFacebookCommand);
			}

			bindingSet.BindClickAndEnability(ForgotPasswordHyperlink, vm => vm.ForgotPasswordCommand);
		}

		protected override void Localize()
		{
			base.Localize();
			EmailOrCTraderIdTextInputLayout.Hint = MobileStrings.CTID_EnterYourEmailOrCTID;
			CreateANewAccountHyperlinkView.Text = MobileStrings.CreateAccount;
			PasswordTextInputLayout.Hint = MobileStrings.CTID_EnterYourPassword;
			KeepMeLoggedInCheckBox.Text = MobileStrings.KeepMeLoggedIn;
			LoginButton.Text = MobileStrings.Log_In;
			OrContinueWithTextView.Text = MobileStrings.CTID_OrContinueWith;
			// The social button labels are fixed strings, not localized, and they use the same
			// null guard as in CreateBindings.
			if(LoginWithGoogleButton != null)
			{
				LoginWithGoogleButton.Text = "Google";
			}
			if(LoginWithFacebookButton != null)
			{
				LoginWithFacebookButton.Text = "Facebook";
			}
			ForgotPasswordHyperlink.Text = MobileStrings.ForgotPassword;
		}

		/// <summary>
		/// Each accessor calls FindViewById on every read.
		/// </summary>
		private Google.Android.Material.TextField.TextInputLayout EmailOrCTraderIdTextInputLayout => FindViewById<Google.Android.Material.TextField.TextInputLayout>(Resource.Id.EmailInputLayout);

		private Google.Android.Material.TextField.TextInputLayout PasswordTextInputLayout => FindViewById<Google.Android.Material.TextField.TextInputLayout>(Resource.Id.PasswordTextInputLayout);

		private DrawableImageAndTextButton LoginWithFacebookButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.FacebookSignInButton);

		private DrawableImageAndTextButton LoginWithGoogleButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.GoogleSignInButton);

		private TextView OrContinueWithTextView => FindViewById<TextView>(Resource.Id.OrContinueWithTextView);

		private HyperlinkView ForgotPasswordHyperlink => FindViewById<HyperlinkView>(Resource.Id.ForgotPasswordHyperlink);

		private CheckBox KeepMeLoggedInCheckBox => FindViewById<CheckBox>(Resource.Id.KeepMeLoggedInCheckBox);

		private Button LoginButton => FindViewById<Button>(Resource.Id.LoginButton);

		private HyperlinkView CreateANewAccountHyperlinkView => FindViewById<HyperlinkView>(Resource.Id.CreateANewAccountHyperlinkView);
	}
}
