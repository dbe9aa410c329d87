using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.Quotes.Vwap
{
    /// <summary>A stake converted to a volume of the symbol; null while it cannot be converted.</summary>
    public interface IConvertStakesToVolumeValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
