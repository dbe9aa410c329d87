/*
 * Converts a Heikin-Ashi bar into a TrendBar of its Heikin-Ashi prices and tick volume, dropping
 * the real prices and UtcLastUpdate.
 */
namespace Common.Domain.TrendBars
{
    public static class HeikinAshiBarExtensions
    {
        public static TrendBar ToTrendBar(this HeikinAshiBar heikinAshiBar)
        {
             DateTimeKey openDateTime = heikinAshiBar.OpenDateTime;
             return new TrendBar(openDateTime, heikinAshiBar.HaOpen, heikinAshiBar.HaHigh, heikinAshiBar.HaLow, heikinAshiBar.HaClose, heikinAshiBar.TickVolume);
            
        }
    }
}
