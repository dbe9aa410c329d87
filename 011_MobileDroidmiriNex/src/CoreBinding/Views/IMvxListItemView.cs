/*
 * List row contract: a template id, a settable content view, and a WillUseItemView call that takes
 * a data context.
 */
using Android.Views;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
	public interface IMvxListItemView : IDataContextConsumer
	{
		int TemplateId { get; }

		View Content { get; set; }

		void WillUseItemView(object dataContext);
	}
}
