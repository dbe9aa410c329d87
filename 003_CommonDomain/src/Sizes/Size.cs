using System;

namespace Common.Domain.Sizes
{
    /// <summary>
    /// A trade size: a volume (in units, with the symbol's lot size to give lots) or a stake.
    /// </summary>
    public sealed class Size : IEquatable<Size>
    {
        private Size(DomainSizeKind kind, decimal volume, decimal lotSize, decimal stake)
        {
            Kind = kind;
            Volume = volume;
            LotSize = lotSize;
            Stake = stake;
        }

        public DomainSizeKind Kind { get; }

        /// <summary>The volume in units; 0 for a stake.</summary>
        public decimal Volume { get; }

        /// <summary>Units per lot; 0 for a stake.</summary>
        public decimal LotSize { get; }

        /// <summary>The stake; 0 for a volume.</summary>
        public decimal Stake { get; }

        public static Size FromVolume(decimal volume, decimal lotSize) => new Size(DomainSizeKind.LotOrUnit, volume, lotSize, 0);

        public static Size FromStake(decimal stake) => new Size(DomainSizeKind.Stake, 0, 0, stake);

        /// <summary>The difference of two sizes of the same kind (and lot size).</summary>
        public static Size operator -(Size left, Size right)
        {
            if (left.Kind != right.Kind)
            {
                throw new InvalidOperationException($"Cannot subtract a {right.Kind} size from a {left.Kind} size");
            }

            return left.Kind == DomainSizeKind.Stake
                ? FromStake(left.Stake - right.Stake)
                : FromVolume(left.Volume - right.Volume, left.LotSize);
        }

        public bool Equals(Size other) =>
            other is not null && Kind == other.Kind && Volume == other.Volume && LotSize == other.LotSize && Stake == other.Stake;

        public override bool Equals(object obj) => Equals(obj as Size);

        public override int GetHashCode() => HashCode.Combine(Kind, Volume, LotSize, Stake);

        public override string ToString() => Kind == DomainSizeKind.Stake ? $"stake {Stake}" : $"volume {Volume}";
    }
}
