/*
 * A list row for a broker group header that binds the group's Title to the text view found inside
 * the inflated Content.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.CreateAccount;
using System;

namespace Mobile.Droid.miriNex.Views.Account
{
	public class BrokerSelectorBrokerGroupItemView : BaseListItemView<BrokerSelectorBrokerGroupItemView, IBrokerGroupItemSelectorViewModel>
	{
		public BrokerSelectorBrokerGroupItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		protected override void CreateBindings(BindingDescriptionSet<BrokerSelectorBrokerGroupItemView, IBrokerGroupItemSelectorViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(GroupTitleTextView, vm => vm.Title);
		}

		/// <summary>
		/// The lookup runs on every access against Content, not against the row view.
		/// </summary>
		private TextView GroupTitleTextView => Content.FindViewById<TextView>(Resource.Id.groupTitleTextView);

		private bool DoNotMoveRegion => throw new InvalidOperationException();
	}
}
