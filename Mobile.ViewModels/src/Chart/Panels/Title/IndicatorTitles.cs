/*
 * Keeps the indicator titles of the price panel in step with the indicator list, the chart options
 * and the bars. A change in any of these runs Update. Update rebuilds the title list only when the
 * shown indicators differ, keeping the title objects of indicators still shown, and then refreshes
 * every title's last values and colours. Each title counts its indicator's lines once and keeps
 * one value object per line, whose text and visibility the view binds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    /// <summary>
    /// The titles of the chart's indicators on the price panel while the chart's options show indicator titles (none otherwise),
    /// one per indicator in the order they were added; Changed tells that the list is another.
    /// </summary>
    public sealed class IndicatorTitles : IDisposable
    {
        private readonly ChartIndicators _indicators;
        private readonly ChartOptionsViewModel _options;
        private readonly IUIThreadDataManager _bars;
        private readonly IChartColorsViewModel _colors;
        private readonly int _digits;
        private List<IndicatorTitleViewModel> _items = new();

        public IndicatorTitles(ChartIndicators indicators, ChartOptionsViewModel options, IUIThreadDataManager bars, IChartColorsViewModel colors, int digits)
        {
            _indicators = indicators;
            _options = options;
            _bars = bars;
            _colors = colors;
            _digits = digits;
            _indicators.Changed += Update;
            _options.PropertyChanged += OnOptionsChanged;
            _bars.DataChanged += Update;
            Update();
        }

        public event Action Changed;

        public IReadOnlyList<IPanelTitleViewModel> Items => _items;

        private void OnOptionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) => Update();

        private void Update()
        {
            // Turning the option off empties the list, which raises Changed like any other change
            // of the shown indicators.
            var shown = _options.Options.HasFlag(ChartOption.IndicatorTitles) ? _indicators.Items : Array.Empty<ChartIndicator>();
            if (!shown.SequenceEqual(_items.Select(t => t.Indicator)))
            {
                // Titles are keyed by indicator so that indicators still shown keep their objects
                // and bindings; only new indicators get new titles.
                var old = _items.ToDictionary(t => t.Indicator);
                _items = shown.Select(i => old.TryGetValue(i, out var title) ? title : new IndicatorTitleViewModel(i, _indicators, _colors, _digits)).ToList();
                Changed?.Invoke();
            }
            // This runs on every update, including right after a rebuild, so colours follow the
            // new places: removing the first of three indicators moves the other two from the
            // second and third colours to the first and second.
            for (var i = 0; i < _items.Count; i++)
                _items[i].Update(_bars, IndicatorLineCollectionViewModel.ColorOf(_indicators, _items[i].Indicator));
        }

        public void Dispose()
        {
            _indicators.Changed -= Update;
            _options.PropertyChanged -= OnOptionsChanged;
            _bars.DataChanged -= Update;
        }
    }

    /// <summary>An indicator's title: its name with its parameters, then its lines' values at the last bar in its lines' colour.</summary>
    public sealed class IndicatorTitleViewModel : NotifyPropertyChangedBase, IPanelTitleViewModel
    {
        private readonly IndicatorItemViewModel _row;
        private readonly LineValue[] _values;

        public IndicatorTitleViewModel(ChartIndicator indicator, ChartIndicators indicators, IChartColorsViewModel colors, int digits)
        {
            Indicator = indicator;
            ColorsViewModel = colors;
            _row = new IndicatorItemViewModel(indicator, indicators);
            _row.PropertyChanged += (_, _) => RaisePropertyChanged(nameof(Title));
            // An indicator kind has a fixed number of lines, so the view's values stay the same objects.
            _values = indicator.Kind.Calculate(indicator.Parameters, new UIThreadDataManager()).Select(_ => new LineValue(digits)).ToArray();
        }

        public ChartIndicator Indicator { get; }
        /// <summary>
        /// Recomputed on each read; the row's change notices raise Title, so a renamed or
        /// re-parametered indicator is announced.
        /// </summary>
        public string Title => _row.Parameters == null ? _row.Name : $"{_row.Name} {_row.Parameters}";
        public IReadOnlyList<IPanelTitleValueViewModel> Values => _values;
        public IChartColorsViewModel ColorsViewModel { get; }

        /// <summary>
        /// Shows the last value of each line and hides a value whose line is missing, empty or ends
        /// in NaN. Example: a line [1.1, 1.2, NaN] hides its value, and a kind with two value slots
        /// that now yields one line hides the second.
        /// </summary>
        public void Update(IUIThreadDataManager bars, Argb color)
        {
            var lines = Indicator.Calculate(bars);
            for (var i = 0; i < _values.Length; i++)
                _values[i].Set(i < lines.Count && lines[i].Length > 0 && !double.IsNaN(lines[i][^1]) ? lines[i][^1] : null, color);
        }

        private sealed class LineValue : NotifyPropertyChangedBase, IPanelTitleValueViewModel
        {
            private readonly int _digits;
            private double? _value;

            public LineValue(int digits) => _digits = digits;

            /// <summary>
            /// Example: digits 5 and 1.234567 show "1.23457"; the invariant culture keeps a dot as
            /// the separator whatever the device language.
            /// </summary>
            public string DisplayValue => _value?.ToString("F" + _digits, CultureInfo.InvariantCulture);
            public bool IsVisible => _value.HasValue;
            public Argb Argb { get; private set; }

            /// <summary>
            /// The colour is stored each time, but only a changed value raises DisplayValue and
            /// then IsVisible.
            /// </summary>
            public void Set(double? value, Argb color)
            {
                Argb = color;
                if (SetProperty(ref _value, value, nameof(DisplayValue)))
                    RaisePropertyChanged(nameof(IsVisible));
            }
        }
    }
}
