using System.Globalization;

namespace Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts
{
    /// <summary>A margin level (in percent) a margin call alert fires at; the restricted one carries a hint.</summary>
    public sealed class MarginLevel
    {
        public MarginLevel(decimal percent, bool isRestricted)
        {
            Percent = percent;
            IsRestricted = isRestricted;
        }

        public decimal Percent { get; }

        /// <summary>The level up to which the broker restricts the account (bonus equity no longer counts).</summary>
        public bool IsRestricted { get; }

        public override bool Equals(object obj) => obj is MarginLevel other && other.Percent == Percent;

        public override int GetHashCode() => Percent.GetHashCode();

        public override string ToString() => Percent.ToString("0.##", CultureInfo.InvariantCulture);
    }
}

namespace Mobile.ViewModels.Extensions
{
    using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

    public static class MarginLevelExtensions
    {
        public static string ToStringWithPercent(this MarginLevel level) => level + "%";

        public static string ToStringWithPercentAndHint(this MarginLevel level) =>
            level.IsRestricted ? level.ToStringWithPercent() + " (restricted)" : level.ToStringWithPercent();
    }
}
