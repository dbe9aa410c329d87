using System.Globalization;

namespace Common.Domain.Blotter.Events
{
    /// <summary>Size given as a volume in units (as the trading server reports it).</summary>
    public sealed class VolumeBlotterSize : IBlotterSize
    {
        public VolumeBlotterSize(decimal units)
        {
            Units = units;
        }

        public decimal Units { get; }

        public override string ToString() => Units.ToString("#,0.##", CultureInfo.InvariantCulture);
    }
}
