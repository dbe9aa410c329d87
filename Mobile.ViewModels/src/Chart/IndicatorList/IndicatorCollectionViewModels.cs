using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Binding.Core;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    /// <summary>
    /// A kind of indicator that can be put on the chart: its name, the group it is listed under, how to make a
    /// fresh set of its parameters (number, moving average, source and colour parameter view models) and how to
    /// compute its lines from them and the chart's bars.
    /// </summary>
    public sealed class IndicatorKind
    {
        private readonly Func<IReadOnlyList<object>, IUIThreadDataManager, IReadOnlyList<double[]>> _calculate;

        public IndicatorKind(string name, string group, Func<IReadOnlyList<object>> createParameters,
            Func<IReadOnlyList<object>, IUIThreadDataManager, IReadOnlyList<double[]>> calculate = null)
        {
            Name = name;
            Group = group;
            CreateParameters = createParameters;
            _calculate = calculate;
        }

        public string Name { get; }
        public string Group { get; }
        public Func<IReadOnlyList<object>> CreateParameters { get; }

        /// <summary>The indicator's lines (a value per bar, NaN where it has none) for these parameters and bars.</summary>
        public IReadOnlyList<double[]> Calculate(IReadOnlyList<object> parameters, IUIThreadDataManager bars) =>
            _calculate?.Invoke(parameters, bars) ?? Array.Empty<double[]>();
    }

    /// <summary>An indicator on the chart, with its own parameters; a change of one of them is told as Changed.</summary>
    public sealed class ChartIndicator
    {
        public ChartIndicator(IndicatorKind kind)
        {
            Kind = kind;
            Parameters = kind.CreateParameters();
            foreach (var parameter in Parameters)
            {
                if (parameter is INotifyPropertyChanged notifying)
                    notifying.PropertyChanged += (_, __) => Changed?.Invoke();
            }
        }

        public IndicatorKind Kind { get; }
        public IReadOnlyList<object> Parameters { get; }

        public event Action Changed;

        public IReadOnlyList<double[]> Calculate(IUIThreadDataManager bars) => Kind.Calculate(Parameters, bars);
    }

    /// <summary>The indicators on one chart, in the order they were added; Changed also tells of a parameter's change.</summary>
    public sealed class ChartIndicators
    {
        private readonly List<ChartIndicator> _items = new List<ChartIndicator>();

        public event Action Changed;

        public IReadOnlyList<ChartIndicator> Items => _items;

        public ChartIndicator Add(IndicatorKind kind)
        {
            var indicator = new ChartIndicator(kind);
            indicator.Changed += () => Changed?.Invoke();
            _items.Add(indicator);
            Changed?.Invoke();
            return indicator;
        }

        public void Remove(ChartIndicator indicator)
        {
            if (_items.Remove(indicator))
                Changed?.Invoke();
        }
    }

    public interface IIndicatorItemViewModel : IExpandableGroup
    {
        string Name { get; }
        string Parameters { get; }
        IMobileCommand RemoveCommand { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
    }

    public interface IIndicatorCollectionViewModel : INavigatableViewModel
    {
        IExpandableCollectionAdapter Indicators { get; }
        bool IsEmpty { get; }
    }

    /// <summary>An indicator row: its name, its parameter values in brackets, and its parameters under it when expanded.</summary>
    public sealed class IndicatorItemViewModel : NotifyPropertyChangedBase, IIndicatorItemViewModel
    {
        private bool _isExpanded;

        public IndicatorItemViewModel(ChartIndicator indicator, ChartIndicators indicators)
        {
            Indicator = indicator;
            Children = indicator.Parameters.ToList();
            RemoveCommand = new MobileCommand(() => indicators.Remove(indicator));
            ToggleIsExpandedCommand = new MobileCommand(() => { _isExpanded = !_isExpanded; RaisePropertyChanged(nameof(IsExpanded)); });
            foreach (var parameter in Children.OfType<INotifyPropertyChanged>())
                parameter.PropertyChanged += (_, __) => RaisePropertyChanged(nameof(Parameters));
        }

        public ChartIndicator Indicator { get; }
        public string Name => Indicator.Kind.Name;

        /// <summary>The values of the number and choice parameters, e.g. "(14, Close)"; null when it has none.</summary>
        public string Parameters
        {
            get
            {
                var values = Children.Select(p => p switch
                {
                    NumberParameterViewModel<int> i => i.Value.ToString(),
                    NumberParameterViewModel<double> d => d.Value.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    MovingAverageParameterViewModel m => m.Value.ToString(),
                    SourceParameterViewModel s => s.Value,
                    _ => null
                }).Where(v => v != null).ToList();
                return values.Count == 0 ? null : "(" + string.Join(", ", values) + ")";
            }
        }

        public bool IsExpanded => _isExpanded;
        public IList<object> Children { get; }
        public IMobileCommand RemoveCommand { get; }
        public IMobileCommand ToggleIsExpandedCommand { get; }
    }

    /// <summary>The chart's indicators; follows the chart's list as indicators are added and removed.</summary>
    public sealed class IndicatorCollectionViewModel : NotifyPropertyChangedBase, IIndicatorCollectionViewModel
    {
        private readonly ChartIndicators _indicators;
        private readonly ExpandableTreeItems _rows = new ExpandableTreeItems();
        private List<IndicatorItemViewModel> _items = new List<IndicatorItemViewModel>();

        public IndicatorCollectionViewModel(ChartIndicators indicators)
        {
            _indicators = indicators;
            indicators.Changed += Refresh;
            Refresh();
        }

        public string AnalyticScreenId => "IndicatorCollection";
        public IExpandableCollectionAdapter Indicators => _rows;
        public bool IsEmpty => _items.Count == 0;

        private void Refresh()
        {
            var old = _items.ToDictionary(i => i.Indicator);
            _items = _indicators.Items.Select(i => old.TryGetValue(i, out var item) ? item : new IndicatorItemViewModel(i, _indicators)).ToList();
            _rows.SetRoots(_items);
            RaisePropertyChanged(nameof(IsEmpty));
        }
    }
}
