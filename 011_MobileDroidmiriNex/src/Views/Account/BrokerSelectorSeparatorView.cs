/*
 * A list row for the separators in the broker selector; it adds no bindings, so it shows only the
 * layout the template selector gives it.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.ViewModels.CreateAccount;

namespace Mobile.Droid.miriNex.Views.Account
{
	public class BrokerSelectorSeparatorView : BaseListItemView<BrokerSelectorSeparatorView, IBrokerSeparatorSelectorViewModel>
	{
		public BrokerSelectorSeparatorView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}
	}
}
