using System;
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart
{
    /// <summary>Which way a spark chart's line went over its period (its colour).</summary>
    public enum SparkChartDirectionType
    {
        None,
        Rise,
        Fall
    }

    /// <summary>A watchlist row's small chart: the prices of its period, oldest first.</summary>
    public interface ISparkChartViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<double> Points { get; }
        bool HasData { get; }
        SparkChartDirectionType DirectionType { get; }
    }

    public sealed class SparkChartViewModel : NotifyPropertyChangedBase, ISparkChartViewModel
    {
        private IReadOnlyList<double> _points = Array.Empty<double>();

        public IReadOnlyList<double> Points
        {
            get => _points;
            set
            {
                _points = value ?? Array.Empty<double>();
                RaisePropertyChanged(nameof(Points));
                RaisePropertyChanged(nameof(HasData));
                RaisePropertyChanged(nameof(DirectionType));
            }
        }

        /// <summary>A line needs two prices.</summary>
        public bool HasData => _points.Count > 1;

        public SparkChartDirectionType DirectionType
            => !HasData || _points[^1] == _points[0] ? SparkChartDirectionType.None
             : _points[^1] > _points[0] ? SparkChartDirectionType.Rise : SparkChartDirectionType.Fall;
    }
}
