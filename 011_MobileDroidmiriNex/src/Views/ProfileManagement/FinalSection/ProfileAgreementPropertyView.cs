/*
 * A checkbox view for one agreement property, inflated from view_boolean_property. The checkbox
 * gets its checked state, text and enabled flag from the view model. A separate title TextView
 * shows the model's hyperlinks.
 */
using Android.Content;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
	[Register("mirinex.ProfileAgreementPropertyView")]
	public class ProfileAgreementPropertyView : BindableView<ProfileAgreementPropertyView, IKycProfileAgreementPropertyViewModel>
	{
		protected override int LayoutId { get; } = Resource.Layout.view_boolean_property;

		/// <summary>
		/// This constructor passes null attributes, so the view can be created in code without XML.
		/// </summary>
		public ProfileAgreementPropertyView(Context context)
			: base(context, null)
		{ }

		public ProfileAgreementPropertyView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{ }

		protected override void CreateBindings(BindingDescriptionSet<ProfileAgreementPropertyView, IKycProfileAgreementPropertyViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			var checkBox = FindViewById<CheckBox>(Resource.Id.cb_boolean_property);

			var titleTextView = FindViewById<TextView>(Resource.Id.title_textView);
			// LinkMovementMethod is what makes links in the title react to taps. Without it, link
			// spans are drawn but cannot be clicked.
			titleTextView.MovementMethod = LinkMovementMethod.Instance;

			// IsEnabled reaches the checkbox through BindOneWay with a setter lambda. Enabled is
			// therefore only written from the model, and nothing is read back from the view.
			bindingSet.BindChecked(checkBox, model => model.Value)
					  .BindText(checkBox, v => v.Title)
					  .BindOneWay(checkBox, (view, value) => view.Enabled = value, model => model.IsEnabled)
					  .BindHyperlinks(titleTextView, model => model.Hyperlinks);

		}
	}
}
