/*
 * A dialog lists favorite chart frame periods in a recycler view and offers a button that leads to
 * the full period selector. Each row is bound through its own holder. A row shows its title, shows
 * it in bold and marks its view as selected while selected, and runs its ClickCommand when tapped.
 * Click bindings also follow the command's enabled state.
 */
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Chart;
using Mobile.LocalizedStrings;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Chart
{
	public sealed class ShowFavoriteChartFramePeriodsDialogFragment : BaseDialogFragment<IShowFavoriteChartFramePeriodsDialogFragmentViewModel>
	{
		private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.show_favorite_chart_frame_period_rv);
		private TextView Title => FindViewById<TextView>(Resource.Id.show_favorite_chart_frame_title);
		private MaterialButton AllPeriodsButton => FindViewById<MaterialButton>(Resource.Id.show_favorite_chart_frame_show_favorite_button);
		protected override bool IsTouchOutsideCancelable { get; } = true;
		protected override int LayoutId => Resource.Layout.show_favorite_chart_frame_period_options_dialog_root;

		protected override void CreateBindings(global::Android.Views.View view, BindingDescriptionSet<BaseDialogFragment<IShowFavoriteChartFramePeriodsDialogFragmentViewModel>, IShowFavoriteChartFramePeriodsDialogFragmentViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The holder creator is set before ItemsSource is bound, so the rows built for the
			// bound items use the item holder below.
			RecyclerView.SetViewHolderCreator((itemView, context) => new ShowFavoriteChartFramePeriodsDialogFragmentItemHolder(itemView, context));
			bindingSet.BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Items);
			bindingSet.BindClickAndEnability(AllPeriodsButton, vm => vm.NavigateToTabbedPeriodSelector);
			// A touch outside the dialog, exposed as the TouchedOutside target on this fragment,
			// is routed to the view model's CloseCommand.
			bindingSet.Bind(this).For(nameof(TouchedOutside)).To<IMobileCommand>(vm => vm.CloseCommand);
		}

		protected override void Localize(global::Android.Views.View view)
		{
			base.Localize(view);
			// Both texts are taken from MobileStrings whenever Localize runs.
			Title.Text = MobileStrings.SelectTimeFrameDialog_SelectPeriod;
			((TextView)AllPeriodsButton).Text = MobileStrings.AllPeriods;
		}
	}

	public class ShowFavoriteChartFramePeriodsDialogFragmentItemHolder : BaseRecyclerViewHolder<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>
	{
		/// <summary>
		/// Built by the creator registered on the recycler view, with the row view and the binding
		/// context.
		/// </summary>
		public ShowFavoriteChartFramePeriodsDialogFragmentItemHolder(global::Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

		private TextView Title => FindViewById<TextView>(Resource.Id.show_favorite_chart_frame_item_period_tv);

		protected override void CreateBindings(global::Android.Views.View view, BindingDescriptionSet<BaseRecyclerViewHolder<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			bindingSet.BindText(Title, vm => vm.Title);
			bindingSet.BindTrueToBold(Title, vm => vm.IsSelected);
			bindingSet.BindClickAndEnability(Title, vm => vm.ClickCommand);
			bindingSet.BindOneWay(Title, (v, value) => { v.Selected = value; }, vm => vm.IsSelected);
			bindingSet.BindProperty(Title, v => v.Selected, vm => vm.IsSelected);
		}
	}
}
