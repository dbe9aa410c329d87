/*
 * One statistic held as nullable decimals for All, Long and Short.
 */
namespace Common.Domain.Statistic
{
    public interface IAggregatedStatisticItem
    {
        decimal? All { get; }
        decimal? Long { get; }
        decimal? Short { get; }
    }
}
