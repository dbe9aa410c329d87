/*
 * Keeps one line view model for each line of every chart indicator on a panel, fed from the bars
 * on the UI thread. Each indicator change or bar change recalculates all indicators. When the same
 * indicators give the same number of lines in the same order, the values are written into the
 * existing series; otherwise the list is rebuilt and IndicatorLines is raised. Colours come from
 * ColorOf, which the indicator titles use too, so a title matches its lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.DataSeries;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.IndicatorList;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public sealed class IndicatorLineViewModel : IIndicatorLineViewModel
    {
        public IndicatorLineViewModel(IPanelContext panelContext, IndicatorLine line, IndicatorDataSeries dataSeries)
        {
            PanelContext = panelContext;
            Line = line;
            Series = dataSeries;
        }

        public IPanelContext PanelContext { get; }
        public IndicatorLine Line { get; }
        public IndicatorDataSeries Series { get; }
        public IReadOnlyDataSeries<double> DataSeries => Series;
    }

    /// <summary>
    /// The lines of the chart's indicators on a panel, each indicator in its own colour. New bars or a changed parameter
    /// compute the values again in the same lines; an indicator added or removed makes the lines anew.
    /// </summary>
    public sealed class IndicatorLineCollectionViewModel : NotifyPropertyChangedBase, IIndicatorLineCollectionViewModel, IDisposable
    {
        /// <summary>
        /// These four colours are cycled by an indicator's place on the chart.
        /// </summary>
        private static readonly Argb[] Palette =
        {
            Argb.From(255, 255, 152, 0), Argb.From(255, 33, 150, 243), Argb.From(255, 156, 39, 176), Argb.From(255, 76, 175, 80),
        };

        private readonly ChartIndicators _indicators;
        private readonly IPanelContext _panelContext;
        private readonly IUIThreadDataManager _bars;
        /// <summary>
        /// There is one entry per line, so an indicator with two lines has two entries with the
        /// same indicator.
        /// </summary>
        private List<(ChartIndicator Indicator, IndicatorLineViewModel Line)> _lines = new();

        public IndicatorLineCollectionViewModel(ChartIndicators indicators, IPanelContext panelContext, IUIThreadDataManager bars)
        {
            _indicators = indicators;
            _panelContext = panelContext;
            _bars = bars;
            _indicators.Changed += Update;
            _bars.DataChanged += Update;
            Update();
        }

        /// <summary>
        /// Each read makes a new list, so a view holding an earlier list sees a rebuild only after
        /// IndicatorLines is raised.
        /// </summary>
        public IEnumerable IndicatorLines => _lines.Select(l => l.Line).ToList();

        /// <summary>An indicator's colour, by its place on the chart (its title takes it too).</summary>
        internal static Argb ColorOf(ChartIndicators indicators, ChartIndicator indicator) =>
            Palette[indicators.Items.ToList().IndexOf(indicator) % Palette.Length];

        private void Update()
        {
            // Gives one entry per line with its indicator: indicator A with two lines and B with
            // one give A, A, B.
            var values = _indicators.Items.SelectMany(i => i.Calculate(_bars).Select(v => (Indicator: i, Values: v))).ToList();
            // Comparing the indicators line by line catches an added or removed indicator and also
            // a parameter change that alters an indicator's line count.
            if (values.Select(v => v.Indicator).SequenceEqual(_lines.Select(l => l.Indicator)))
            {
                for (var i = 0; i < values.Count; i++)
                    _lines[i].Line.Series.ReplaceData(0, values[i].Values);
                return;
            }

            _lines = values.Select(v =>
            {
                // Only a rebuild creates series and assigns colours, so removing an indicator
                // recolours the indicators after it at that point.
                var series = new IndicatorDataSeries(v.Indicator.Kind.Name, ThreadKind.UI);
                series.ReplaceData(0, v.Values);
                var color = ColorOf(_indicators, v.Indicator);
                return (v.Indicator, new IndicatorLineViewModel(_panelContext, new IndicatorLine(new LineParameters(color, 1), false), series));
            }).ToList();
            // Only a rebuild raises the change, because in-place updates keep the same line
            // objects.
            RaisePropertyChanged(nameof(IndicatorLines));
        }

        public void Dispose()
        {
            _indicators.Changed -= Update;
            _bars.DataChanged -= Update;
        }
    }
}
