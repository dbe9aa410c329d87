using System;
using System.Collections.Generic;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// One panel of a chart (the price panel or an indicator's): the contexts its views draw with,
    /// the prices of its horizontal grid lines, a redraw request, and fitting its scale to the data.
    /// </summary>
    public interface IPanelViewModel
    {
        event Action RedrawRequired;

        IChartContext ChartContext { get; }

        IPanelContext PanelContext { get; }

        /// <summary>The prices of the panel's horizontal lines (the Y axis labels); null while it has none.</summary>
        IReadOnlyList<double> GetHorizontalLines();

        void ScaleToFit();
    }
}
