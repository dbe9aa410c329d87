using System;

namespace Common.Domain.TrendBars
{
    /// <summary>
    /// The key of a bar: its open time and an offset that tells apart bars opened at the same time
    /// (tick, Renko and range bars). Keys order by time, then by offset.
    /// </summary>
    public readonly struct DateTimeKey : IEquatable<DateTimeKey>, IComparable<DateTimeKey>
    {
        public static readonly DateTimeKey MinValue = new DateTimeKey(DateTime.MinValue, 0);

        public DateTimeKey(DateTime dateTime, int offset)
        {
            DateTime = dateTime;
            Offset = offset;
        }

        public DateTime DateTime { get; }

        public int Offset { get; }

        public int CompareTo(DateTimeKey other)
        {
            var byTime = DateTime.CompareTo(other.DateTime);
            return byTime != 0 ? byTime : Offset.CompareTo(other.Offset);
        }

        public bool Equals(DateTimeKey other) => DateTime == other.DateTime && Offset == other.Offset;

        public override bool Equals(object obj) => obj is DateTimeKey other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(DateTime, Offset);

        public override string ToString() => Offset == 0 ? DateTime.ToString("O") : $"{DateTime:O}+{Offset}";
    }
}
