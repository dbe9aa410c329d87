/*
 * Binds one indicator row: the name, an optional parameters line, a remove action and an expand
 * toggle. The toggle's icon and opacity follow the item's IsExpanded state.
 */
using Android.Views;
using Android.Widget;

using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.IndicatorList;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators;

public class IndicatorRecyclerViewHolder : BaseRecyclerViewHolder<IIndicatorItemViewModel>
{
	/// <summary>
	/// Each child view is looked up on the row's item view every time the property is read.
	/// </summary>
	private TextView NameTextView => FindViewById<TextView>(2131232619);
	private TextView ParametersTextView => FindViewById<TextView>(2131232620);
	private View RemoveIndicatorView => FindViewById<View>(2131232622);
	private ImageView ExpandImageView => FindViewById<ImageView>(2131232618);
	private View ClickableView => FindViewById<View>(2131232617);

	public IndicatorRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
		: base(itemView, context)
	{
	}

	protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorItemViewModel>, IIndicatorItemViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		// The parameters line is set to Gone when Parameters is null and is visible otherwise. The
		// remove button and the row's clickable area each take their click from a command.
		// ExpandImageView changes both its drawable and its Alpha through converters of
		// IsExpanded, so both follow that one value.
		bindingSet.BindText(NameTextView, vm => vm.Name).BindText(ParametersTextView, vm => vm.Parameters).BindVisibility(ParametersTextView, vm => vm.Parameters, NullToGoneNotNullToVisibleConverter.Instance).BindClickAndEnability(RemoveIndicatorView, vm => vm.RemoveCommand).BindClickAndEnability(ClickableView, vm => vm.ToggleIsExpandedCommand)
			.BindDrawableId(ExpandImageView, vm => vm.IsExpanded, IsExpandedToImageIdConverter.Instance)
			.BindProperty(ExpandImageView, v => v.Alpha, vm => vm.IsExpanded, IsExpandedToOpacityConverter.Instance);
	}
}
