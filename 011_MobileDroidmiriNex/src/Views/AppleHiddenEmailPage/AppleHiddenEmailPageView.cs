/*
 * A full-screen fragment with three static texts that all come from the localized strings; the
 * third string is formatted with a fixed product name before it is shown.
 */
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.AppleHiddenEmailPage;

namespace Mobile.Droid.miriNex.Views.AppleHiddenEmailPage
{
	public class AppleHiddenEmailPageView : BaseFullScreenFragment<AppleHiddenEmailPageViewModel>
	{
		protected override int LayoutId => Resource.Layout.apple_hidden_email_page_view;
		private TextView HideMyEmailformiriNexIDDetectedText => FindViewById<TextView>(Resource.Id.hideMyEmailformiriNexIDDetectedText);
		private TextView HideMyEmailIssuesText => FindViewById<TextView>(Resource.Id.hideMyEmailIssuesText);
		private TextView HiddenEmailNotAllowedText => FindViewById<TextView>(Resource.Id.hiddenEmailNotAllowedText);

		protected override void Localize(Android.Views.View view)
		{
			base.Localize(view);

			HideMyEmailformiriNexIDDetectedText.Text = Mobile.LocalizedStrings.MobileStrings.HideMyEmailformiriNexIDDetectedText;
			HideMyEmailIssuesText.Text = Mobile.LocalizedStrings.MobileStrings.HideMyEmailIssuesText;
			// Format puts the literal into the placeholder of the localized template.
			HiddenEmailNotAllowedText.Text = Mobile.LocalizedStrings.MobileStrings.HiddenEmailNotAllowedText.Format("miriNex");
		}
	}
}
