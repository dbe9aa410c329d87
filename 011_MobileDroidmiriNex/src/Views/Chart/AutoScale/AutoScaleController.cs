using System;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.AutoScale
{
	/// <summary>
	/// Keeps a panel's price range fitted to its visible bars while the panel is in auto scale: each
	/// redraw request (new bars, scroll, zoom) fits it again. A manual scroll or zoom of the price axis
	/// sets the panel to manual, and the range then stays.
	/// </summary>
	public sealed class AutoScaleController : IDisposable
	{
		private readonly IPanelViewModel _panelViewModel;
		private bool _fitting;

		public AutoScaleController(IPanelViewModel panelViewModel)
		{
			_panelViewModel = panelViewModel;
			_panelViewModel.RedrawRequired += OnRedrawRequired;
			OnRedrawRequired();
		}

		private void OnRedrawRequired()
		{
			if (_fitting || _panelViewModel.ScaleMode != ScaleMode.Auto)
				return;
			// Fitting changes the price range, which asks for a redraw again.
			_fitting = true;
			try
			{
				_panelViewModel.ScaleToFit();
			}
			finally
			{
				_fitting = false;
			}
		}

		public void Dispose()
		{
			_panelViewModel.RedrawRequired -= OnRedrawRequired;
		}
	}
}
