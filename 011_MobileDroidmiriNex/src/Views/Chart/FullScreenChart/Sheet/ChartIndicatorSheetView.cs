/*
 * Bottom-sheet view for choosing chart indicators. It shows a recycler list of recently used
 * indicators with its title and divider, a search entry and an edit button. The list, title and
 * divider all follow one view-model flag, so the recent section appears and disappears as a unit.
 * The search text and the search image both run the same Search command, so either one opens the
 * search. A hiding Visibility setter scrolls the recent list back to its first entry each time the
 * sheet is shown.
 */
using System.Linq.Expressions;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using Core.Binding;
using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Indicators;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Menu;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
	[Register("ctrader.ChartIndicatorSheetView")]
	public class ChartIndicatorSheetView : BindableConstraintView<ChartIndicatorSheetView, IChartIndicatorSheetViewModel>
	{
		public ChartIndicatorSheetView(Context context) : base(context)
		{

		}

		public ChartIndicatorSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{

		}

		public override InflatePriority InflatePriority => InflatePriority.High;

		protected override int LayoutId => 2131427674;

		/// <summary>
		/// Declared with new rather than override, so the scroll-to-top runs only when Visibility
		/// is set through a ChartIndicatorSheetView reference; setting it through a plain View
		/// reference goes straight to the base setter.
		/// </summary>
		public new ViewStates Visibility
		{
			set 
			{
				base.Visibility = value;

				if(value == ViewStates.Visible)
				{
					// FindViewById can return null, for instance before the layout is in place,
					// and then the scroll is simply skipped.
					RecentlyUsedItemsView?.ScrollToPosition(0);
				}
			}
		}

		protected override void CreateBindings(BindingDescriptionSet<ChartIndicatorSheetView, IChartIndicatorSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Rows of the recent list are built as ChartIndicatorSheetItemViewHolder instances.
			RecentlyUsedItemsView.SetViewHolderCreator((view, context) => new ChartIndicatorSheetItemViewHolder(view, context));

			// The recent list, divider and title all read IsRecentlyUsedIndicatorsVisible, so the
			// header and line never show without the list.
			bindingSet.BindItemsSource(RecentlyUsedItemsView, vm => vm.RecentlyUsedIndicators).
				BindVisibility(RecentlyUsedItemsView, vm => vm.IsRecentlyUsedIndicatorsVisible).
				BindVisibility(DividerView, vm => vm.IsRecentlyUsedIndicatorsVisible).
				BindVisibility(TitleTextView, vm => vm.IsRecentlyUsedIndicatorsVisible).
				BindClickAndEnability(SearchText, vm => vm.Search).
				BindClickAndEnability(SearchImage, vm => vm.Search).
				BindClickAndEnability(EditImageView, vm => vm.Edit);
		}

		protected override void Localize()
		{
			base.Localize();

			TitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.RecentlyUsed;
			SearchText.Text = Mobile.LocalizedStrings.MobileStrings.TypeIndicatorNameLikeSmaOrRsi;
		}

		private TextView TitleTextView => FindViewById<TextView>(2131231622);

		private DecoratedRecyclerView RecentlyUsedItemsView => FindViewById<DecoratedRecyclerView>(2131231619);

		private TextView SearchText => FindViewById<TextView>(2131231621);

		private ImageView SearchImage => FindViewById<ImageView>(2131231620);

		private View DividerView => FindViewById<View>(2131231617);

		private ImageView EditImageView => FindViewById<ImageView>(2131231618);
	}
}
