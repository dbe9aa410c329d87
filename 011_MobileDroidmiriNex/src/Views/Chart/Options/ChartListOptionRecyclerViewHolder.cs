/*
 * Row for a chart option whose value is chosen from a list. It shows the option's name and a combo
 * box whose entries come from OptionsList and whose selection is bound two ways to SelectedOption.
 */
using Android.Views;
using Android.Widget;

using Core.Binding.BindingContext;
using Core.Binding.Bindings;

using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.Options;

namespace Mobile.Droid.miriNex.Views.Chart.Options
{
	public class ChartListOptionRecyclerViewHolder : BaseRecyclerViewHolder<IChartListOptionViewModel>
	{
		private TextView NameTextView => FindViewById<TextView>(2131231624);
		private ComboBox ComboBox => FindViewById<ComboBox>(2131231623);

		public ChartListOptionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IChartListOptionViewModel>, IChartListOptionViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// The options are plain strings, so the adapter shows each item as its own text.
			ComboBox.Adapter.SetPlainTextItemView<string>(s => s);
			bindingSet.BindText(NameTextView, vm => vm.Name).BindComboBox(ComboBox, vm => vm.OptionsList, vm => vm.SelectedOption);
		}
	}
}
