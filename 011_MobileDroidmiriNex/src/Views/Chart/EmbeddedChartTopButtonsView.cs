/*
 * Binds the top buttons of an embedded chart to its view model. A label shows the current chart
 * frame period, the full-screen button runs ShowFullScreenChartCommand, and the period area runs
 * different commands for a short tap and a long tap.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Common.Domain.ChartFrames;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Converters;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Chart
{
	[global::Android.Runtime.Register("ctrader.EmbeddedChartTopButtonsView")]
	public sealed class EmbeddedChartTopButtonsView : BindableConstraintView<EmbeddedChartTopButtonsView, IEmbeddedChartViewModel>
	{
		/// <summary>
		/// Instances created in code pass a null attribute set to the base constructor.
		/// </summary>
		public EmbeddedChartTopButtonsView(Context context) : base(context, attributeSet: null)
		{
		}

		public EmbeddedChartTopButtonsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId { get; } = Resource.Layout.embedded_chart_top_buttons;

		private AppCompatImageButton FullScreenButton => FindViewById<AppCompatImageButton>(Resource.Id.embedded_chart_top_buttons_full_screen_button);
		private FrameLayout ChartFramePeriodButtonArea => FindViewById<FrameLayout>(Resource.Id.embedded_chart_top_buttons_chart_frame_period_layout);
		private TextView ChartFramePeriodTextView => FindViewById<TextView>(Resource.Id.embedded_chart_top_buttons_chart_frame_period_tv);

		protected override void CreateBindings(BindingDescriptionSet<EmbeddedChartTopButtonsView, IEmbeddedChartViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// ChartFramePeriodToStringConverter turns the period reached through
			// ChartFramePeriodViewModel into the label text.
			bindingSet.BindText(ChartFramePeriodTextView, vm => vm.ChartFramePeriodViewModel.ChartFramePeriod, ChartFramePeriodToStringConverter.Instance);
			bindingSet.BindClick(FullScreenButton, vm => vm.ShowFullScreenChartCommand);
			bindingSet.BindClick(ChartFramePeriodButtonArea, vm => vm.SwitchTimeFrameShortTapCommand);
			// Click and long click are bound on the same area, so a short tap switches through one
			// command and a long press through the other.
			bindingSet.BindLongClick(ChartFramePeriodButtonArea, vm => vm.SwitchTimeFrameLongTapCommand);
		}
	}
}
