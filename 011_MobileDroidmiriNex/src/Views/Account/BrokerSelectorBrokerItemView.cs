/*
 * A list row for a single broker. It binds the broker title text and hands the logo view its own
 * sub view model through a data-context binding. The copy logo and the copy title are shown or
 * hidden by the same IsCopyEnabled flag. The logo gets its font and color styling in ApplyStyles,
 * and the copy label is filled in Localize.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.CreateAccount;

namespace Mobile.Droid.miriNex.Views.Account
{
	public class BrokerSelectorBrokerItemView : BaseListItemView<BrokerSelectorBrokerItemView, IBrokerItemSelectorViewModel>
	{
		public BrokerSelectorBrokerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		/// <summary>
		/// Each of these properties searches Content again on every access, so it returns null if
		/// the layout lacks that id.
		/// </summary>
		private BrokerLogoView BrokerLogoView => Content.FindViewById<BrokerLogoView>(Resource.Id.brokerLogoImageView);
		private TextView BrokerTitleTextView => Content.FindViewById<TextView>(Resource.Id.brokerTitleTextView);
		private ImageView CopyLogoImageView => Content.FindViewById<ImageView>(Resource.Id.copyLogoImageView);
		private TextView CopyTitleTextView => Content.FindViewById<TextView>(Resource.Id.copyTitleTextView);

		protected override void CreateBindings(BindingDescriptionSet<BrokerSelectorBrokerItemView, IBrokerItemSelectorViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(BrokerTitleTextView, vm => vm.BrokerTitle)
				.BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel)
					.BindVisibility(CopyLogoImageView, vm => vm.IsCopyEnabled)
					.BindVisibility(CopyTitleTextView, vm => vm.IsCopyEnabled);
		}

		protected override void ApplyStyles()
		{
			base.ApplyStyles();

			// The null-conditional call skips styling when the layout has no logo view.
			BrokerLogoView?.SetFontAndWhiteColor(Resource.Style.controls_account_selector_broker_logo_view_styles);
		}

		protected override void Localize()
		{
			base.Localize();

			// The copy label is set from a fixed literal, not from the localized strings.
			CopyTitleTextView.Text = "miriNex Copy";
		}
	}
}
