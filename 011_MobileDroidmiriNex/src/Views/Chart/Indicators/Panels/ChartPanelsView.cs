/*
 * Stacks a chart's panels vertically: the main panel view, made on the first non-null main view
 * model and inserted at index 0, and one indicator panel view per indicator view model added after
 * it. Setting Indicators drops every earlier indicator view, clearing its data context, before
 * building the new ones. The main panel view is never removed, only rebound.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
	/// <summary>
	/// The panels of a chart stacked from top to bottom: the price panel, then one panel per indicator
	/// that draws under it. Setting the view models makes (or drops) the panel views.
	/// </summary>
	[Register("ctrader.ChartPanelsView")]
	public class ChartPanelsView : LinearLayout
	{
		private MainPanelView _mainPanelView;
		private IMainPanelViewModel _mainPanelViewModel;
		private IReadOnlyList<IIndicatorPanelViewModel> _indicators;
		private readonly List<IndicatorPanelView> _indicatorPanelViews = new List<IndicatorPanelView>();

		public ChartPanelsView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Orientation = Orientation.Vertical;
		}

		public IMainPanelViewModel MainPanelViewModel
		{
			get => _mainPanelViewModel;
			set
			{
				_mainPanelViewModel = value;
				if (_mainPanelView == null && value != null)
				{
					_mainPanelView = new MainPanelView(Context, null);
					// Zero height with weights shares the height: with two indicators at 0.3 each,
					// the main panel gets 1/1.6, about 62.5%, and each indicator about 18.75%.
					AddView(_mainPanelView, 0, new LayoutParams(LayoutParams.MatchParent, 0, 1f));
				}
				// A null view model after creation keeps the view and just clears its data
				// context.
				if (_mainPanelView != null)
					_mainPanelView.DataContext = value;
			}
		}

		public IReadOnlyList<IIndicatorPanelViewModel> Indicators
		{
			get => _indicators;
			set
			{
				_indicators = value;
				foreach (var view in _indicatorPanelViews)
				{
					view.DataContext = null;
					RemoveView(view);
				}
				_indicatorPanelViews.Clear();
				if (value == null)
					return;
				foreach (var indicator in value)
				{
					var view = new IndicatorPanelView(Context, null) { DataContext = indicator };
					_indicatorPanelViews.Add(view);
					AddView(view, new LayoutParams(LayoutParams.MatchParent, 0, 0.3f));
				}
			}
		}
	}
}
