/*
 * Builds a value source that turns a size on a symbol into a volume, which may be absent.
 */
using Common.Domain.Sizes;
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.Quotes.Vwap {
	public interface IConvertSizeToVolumeValueSourceFactory {
		IValueSourcePerDependency<decimal?> Create(ISymbol symbolModel, Size size);
	}
}
