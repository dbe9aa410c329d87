using System;
using Common.Domain.Drawings.Magnet;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Options
{
    /// <summary>The chart's options as the user sets them: what the chart shows, and the magnet new drawings get.</summary>
    public interface IChartOptionsService : IChartDefaultMagnetTypeProvider
    {
        event Action Changed;

        ChartOption Options { get; }

        bool IsOn(ChartOption option);

        void Set(ChartOption option, bool isOn);

        void SetMagnetType(MagnetType magnetType);
    }

    /// <summary>Holds the options in memory for the application's lifetime; grid and bid/ask lines start on.</summary>
    [Export(InstanceKind.Singleton, typeof(IChartOptionsService), typeof(IChartDefaultMagnetTypeProvider))]
    public sealed class ChartOptionsService : IChartOptionsService
    {
        public event Action Changed;

        public ChartOption Options { get; private set; } = ChartOption.BidAndAskAsLines | ChartOption.Grid | ChartOption.WithGridLines | ChartOption.Deals | ChartOption.Orders | ChartOption.Target | ChartOption.Alerts;

        public MagnetType MagnetType { get; private set; }

        public bool IsOn(ChartOption option) => (Options & option) == option;

        public void Set(ChartOption option, bool isOn)
        {
            var options = isOn ? Options | option : Options & ~option;
            if (options == Options)
                return;
            Options = options;
            Changed?.Invoke();
        }

        public void SetMagnetType(MagnetType magnetType)
        {
            if (magnetType == MagnetType)
                return;
            MagnetType = magnetType;
            Changed?.Invoke();
        }
    }
}
