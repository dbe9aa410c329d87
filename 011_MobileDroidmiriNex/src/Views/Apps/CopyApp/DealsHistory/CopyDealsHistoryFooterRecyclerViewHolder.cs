/*
 * Renders the footer row of the copy deals history list: a realized profit-and-loss caption, and a
 * value bound to the tab view model whose text color is chosen by the value's sign.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.DealsHistory;

public class CopyDealsHistoryFooterRecyclerViewHolder : BaseRecyclerViewHolder<ICopyDealsHistoryTabViewModel>
{
	public CopyDealsHistoryFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
		: base(itemView, context)
	{
	}

	protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ICopyDealsHistoryTabViewModel>, ICopyDealsHistoryTabViewModel> bindingSet)
	{
		// Both bindings read the same RealizedPL value, cast to nullable decimal, so the formatted
		// number and its sign-based color update together; OneWay means edits in the view never
		// flow back to the model.
		bindingSet.BindText(RealizedPlTextView, model => (decimal?)model.RealizedPL.Value, DecimalToStringConverter.Instance, null, null, BindingMode.OneWay)
			.BindTextColor(RealizedPlTextView, vm => (decimal?)vm.RealizedPL!.Value, new ValueSignToColorConverter(RealizedPlTextView));
	}

	protected override void Localize(View itemView)
	{
		base.Localize(itemView);
		RealizedPlCaptionTextView.Text = MobileStrings.RealizedPL;
	}

	private TextView RealizedPlCaptionTextView => FindViewById<TextView>(Resource.Id.realizedPLCaptionTextView)!;
	private TextView RealizedPlTextView => FindViewById<TextView>(Resource.Id.realizedPLValueTextView)!;
}
