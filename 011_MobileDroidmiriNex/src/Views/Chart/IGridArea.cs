/*
 * Chart grid area: a sized view with an edge effect, its Android context and a touch event.
 */
using System;
using Android.Content;
using Android.Views;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.Chart
{
	public interface IGridArea : IViewWithSize, IView
	{
		ChartEdgeEffect EdgeEffect { get; }

		Context Context { get; }

		event EventHandler<View.TouchEventArgs> Touch;
	}
}
