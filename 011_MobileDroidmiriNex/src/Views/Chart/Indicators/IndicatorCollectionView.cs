/*
 * Shows the chart's indicators as an expandable list in a full-screen page, and shows a hint text
 * in its place when there are no indicators. CreateBindings gives the list its template selector
 * and footer holder, then binds the items, the footer context and the visibility of both list and
 * hint to the view model. OnResume and OnPause switch how the window reacts to the soft keyboard
 * while the page is active.
 */
using Android.App;
using Android.Views;
using Android.Widget;

using Core.Binding.BindingContext;

using Google.Android.Material.SwitchMaterial;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators;

public class IndicatorCollectionView : BaseFullScreenFragment<IIndicatorCollectionViewModel>
{
	/// <summary>
	/// These lookups run through View each time they are read, so they work only once the
	/// fragment's view exists.
	/// </summary>
	private DecoratedExpandableRecyclerView DecoratedExpandableRecyclerView => View.FindViewById<DecoratedExpandableRecyclerView>(2131232611);
	private TextView TooltipText => View.FindViewById<TextView>(2131232610);

	protected override int LayoutId => 2131427460;

	protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IIndicatorCollectionViewModel>, IIndicatorCollectionViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		DecoratedExpandableRecyclerView.SetItemTemplateSelector(new IndicatorItemTemplateSelector());
		DecoratedExpandableRecyclerView.SetFooterViewHolderCreator((itemView, context) => new MvxRecyclerViewHolder(itemView, context));
		// IsEmpty drives both views in opposite ways: when it is true the list is hidden and the
		// hint shows, and when it is false the reverse. The footer's data context is the whole
		// page view model.
		bindingSet.BindExpandableItemsSource(DecoratedExpandableRecyclerView, vm => vm.Indicators).BindProperty(DecoratedExpandableRecyclerView, v => v.FooterDataContext, vm => vm).BindInvertedVisibility(DecoratedExpandableRecyclerView, vm => vm.IsEmpty).BindVisibility(TooltipText, vm => vm.IsEmpty);
	}

	public override void OnResume()
	{
		base.OnResume();
		// Activity and Window are null-checked, so a detached fragment skips this step. While the
		// page is visible, the window resizes for the keyboard.
		base.Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
	}

	public override void OnPause()
	{
		base.OnPause();
		// Sets the window back to panning when the page leaves the foreground.
		base.Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
	}

	protected override void Localize(View view)
	{
		TooltipText.Text = MobileStrings.TapPlusButtonToAddNewIndicatorToTheChart;
	}
}
