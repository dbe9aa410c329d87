using System.Collections;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>The panel of an indicator drawn under the price panel (RSI, MACD...).</summary>
    public interface IIndicatorPanelViewModel : IPanelViewModel
    {
    }

    /// <summary>The lines of the indicators a panel draws; the items are the indicator family's line view models.</summary>
    public interface IIndicatorLineCollectionViewModel : INotifyPropertyChanged
    {
        IEnumerable IndicatorLines { get; }
    }
}

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>How an indicator line is drawn: its stroke, and whether as bars from zero (a histogram) or as a polyline.</summary>
    public sealed class IndicatorLine
    {
        public IndicatorLine(Common.Domain.Chart.LineParameters lineParameters, bool isHistogram)
        {
            LineParameters = lineParameters;
            IsHistogram = isHistogram;
        }

        public Common.Domain.Chart.LineParameters LineParameters { get; }
        public bool IsHistogram { get; }
    }

    /// <summary>One line of an indicator in a panel: how it is drawn and its values by bar index (NaN: no value).</summary>
    public interface IIndicatorLineViewModel
    {
        Context.IPanelContext PanelContext { get; }
        IndicatorLine Line { get; }
        Common.Domain.DataSeries.IReadOnlyDataSeries<double> DataSeries { get; }
    }
}

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    /// <summary>The cloud of one Ichimoku indicator: the area between its two leading spans, in one colour.</summary>
    public interface ICloudOfIchimokuViewModel
    {
        Context.IPanelContext PanelContext { get; }
        Common.Domain.DataSeries.IReadOnlyDataSeries<double> SenkouSpanA { get; }
        Common.Domain.DataSeries.IReadOnlyDataSeries<double> SenkouSpanB { get; }
        Core.Framework.Extension.System.Argb Color { get; }
    }
}
