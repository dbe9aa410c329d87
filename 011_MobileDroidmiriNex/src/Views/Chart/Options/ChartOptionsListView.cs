/*
 * Full-screen page that lists chart options. Each option is drawn either as a switch row or as a
 * combo-box row, chosen by ChartOptionTemplateSelector. The switch row's holder is defined here
 * too.
 */
using Android.Views;
using Android.Widget;

using Core.Binding.BindingContext;

using Google.Android.Material.SwitchMaterial;

using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Options;

namespace Mobile.Droid.miriNex.Views.Chart.Options;

public class ChartOptionListView : BaseFullScreenFragment<IChartOptionsPageViewModel>
{
	protected override int LayoutId => 2131427470;

	protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IChartOptionsPageViewModel>, IChartOptionsPageViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		// The list is found in the view passed in, not through the View property.
		DecoratedRecyclerView recyclerView = view.FindViewById<DecoratedRecyclerView>(2131233411);
		recyclerView.SetItemTemplateSelector(new ChartOptionTemplateSelector());
		// The null-forgiving operator only silences the compiler's nullability warning. It adds no
		// check at run time.
		bindingSet.BindItemsSource(recyclerView, vm => vm.ChartOptionListViewModel.OptionsList!);
	}
}

/// <summary>
/// Row for an on/off chart option.
/// </summary>
public class ChartBooleanOptionRecyclerViewHolder : BaseRecyclerViewHolder<IChartBooleanOptionViewModel>
{
	private TextView NameTextView => FindViewById<TextView>(2131231634);
	private SwitchMaterial Switch => FindViewById<SwitchMaterial>(2131231635);

	public ChartBooleanOptionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
		: base(itemView, context)
	{
	}

	protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IChartBooleanOptionViewModel>, IChartBooleanOptionViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		// The switch's checked state is bound to IsSelected, so toggling it changes the option in
		// the view model.
		bindingSet.BindText(NameTextView, vm => vm.Name).BindChecked(Switch, vm => vm.IsSelected);
	}
}
