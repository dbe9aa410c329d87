/*
 * A dialog lets the user choose between a drawing shape and a default shape, and shows the choice
 * by toggling Selected on two ring and icon image pairs. CreateBindings ties the views to the view
 * model. A single boolean, IsDrawingShapeSelected, drives all four views. Taps on the rings run
 * the view model's shape commands, and the OK button runs SubmitCommand. Localize sets the fixed
 * title and button text.
 */
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Google.Android.Material.Button;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	public sealed class ChartDrawingsSetUpSwitcherDialogFragment : BaseDialogFragment<IChartDrawingsSetUpSwitcherViewModel>
	{
		protected override int LayoutId => Resource.Layout.FragmentChartDrawingsSetUpSwitcherDialog;

		/// <summary>
		/// Each view property calls FindViewById on every access, so nothing here holds a view
		/// reference between calls.
		/// </summary>
		private TextView Title => FindViewById<TextView>(Resource.Id.chartDrawingsSetUpSwitcherDialogCaption);

		private TextView Description => FindViewById<TextView>(Resource.Id.chartDrawingsSetUpSwitcherDialogDescription);

		private ImageView DrawingShapeRing => FindViewById<ImageView>(Resource.Id.chartDrawingsSetUpSwitcherDrawingShapeRing);

		private ImageView DrawingShapeIcon => FindViewById<ImageView>(Resource.Id.chartDrawingsSetUpSwitcherDrawingShapeIcon);

		private ImageView DefaultShapeRing => FindViewById<ImageView>(Resource.Id.chartDrawingsSetUpSwitcherDefaultShapeRing);

		private ImageView DefaultShapeIcon => FindViewById<ImageView>(Resource.Id.chartDrawingsSetUpSwitcherDefaultShapeIcon);

		private MaterialButton OkButton => FindViewById<MaterialButton>(Resource.Id.chartDrawingsSetUpSwitcherDialogOkButton);

		protected override void CreateBindings(global::Android.Views.View view, BindingDescriptionSet<BaseDialogFragment<IChartDrawingsSetUpSwitcherViewModel>, IChartDrawingsSetUpSwitcherViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet
				.BindText(Description, vm => vm.DescriptionText)
				.BindOneWay(DefaultShapeIcon, (v, value) => v.Selected = !value, vm => vm.IsDrawingShapeSelected)
				.BindOneWay(DefaultShapeRing, (v, value) => v.Selected = !value, vm => vm.IsDrawingShapeSelected)
				.BindOneWay(DrawingShapeRing, (v, value) => v.Selected = value, vm => vm.IsDrawingShapeSelected)
				.BindOneWay(DrawingShapeIcon, (v, value) => v.Selected = value, vm => vm.IsDrawingShapeSelected)
				.BindClick(DrawingShapeRing, vm => vm.DrawingShapeCommand)
				.BindClick(DefaultShapeRing, vm => vm.DefaultShapeCommand)
				.BindClick(OkButton, vm => vm.SubmitCommand);
		}

		protected override void Localize(global::Android.Views.View view)
		{
			base.Localize(view);

			Title.Text = MobileStrings.Select;
			OkButton.Text = MobileStrings.OK;
		}
	}
}
