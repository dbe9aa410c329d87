using System;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartFrames
{
    /// <summary>
    /// What one bar of a chart spans: a time frame (plain or Heikin-Ashi), a number of ticks, or a
    /// price height in pips (Renko, Range). Two periods are equal when type and value are.
    /// </summary>
    public abstract class ChartFramePeriod : IEquatable<ChartFramePeriod>
    {
        public abstract ChartFramePeriodType Type { get; }

        protected abstract object BoxedValue { get; }

        public bool Equals(ChartFramePeriod other) => other is not null && Type == other.Type && Equals(BoxedValue, other.BoxedValue);

        public override bool Equals(object obj) => Equals(obj as ChartFramePeriod);

        public override int GetHashCode() => HashCode.Combine(Type, BoxedValue);

        public override string ToString() => $"{Type} {BoxedValue}";
    }

    /// <summary>A chart frame period with a value of type <typeparamref name="T"/>.</summary>
    public abstract class ChartFramePeriod<T> : ChartFramePeriod
    {
        protected ChartFramePeriod(T value)
        {
            Value = value;
        }

        public T Value { get; }

        protected override object BoxedValue => Value;
    }

    public sealed class StandardTimeFramePeriod : ChartFramePeriod<TimeFrame>
    {
        public StandardTimeFramePeriod(TimeFrame value) : base(value)
        {
        }

        public override ChartFramePeriodType Type => ChartFramePeriodType.TimeFrame;
    }

    public sealed class HeikinAshiTimeFramePeriod : ChartFramePeriod<TimeFrame>
    {
        public HeikinAshiTimeFramePeriod(TimeFrame value) : base(value)
        {
        }

        public override ChartFramePeriodType Type => ChartFramePeriodType.HeikinAshiFrame;
    }

    public sealed class TickFramePeriod : ChartFramePeriod<TickBarVolume>
    {
        public TickFramePeriod(TickBarVolume value) : base(value)
        {
        }

        public override ChartFramePeriodType Type => ChartFramePeriodType.TickFrame;
    }

    /// <summary>Renko bars, <see cref="ChartFramePeriod{T}.Value"/> pips high.</summary>
    public sealed class RenkoFramePeriod : ChartFramePeriod<int>
    {
        public RenkoFramePeriod(int value) : base(value)
        {
        }

        public override ChartFramePeriodType Type => ChartFramePeriodType.RenkoFrame;
    }

    /// <summary>Range bars, <see cref="ChartFramePeriod{T}.Value"/> pips high.</summary>
    public sealed class RangeFramePeriod : ChartFramePeriod<int>
    {
        public RangeFramePeriod(int value) : base(value)
        {
        }

        public override ChartFramePeriodType Type => ChartFramePeriodType.RangeFrame;
    }
}
