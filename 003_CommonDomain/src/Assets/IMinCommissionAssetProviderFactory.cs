/*
 * Creates a min-commission asset provider bound to the given symbol model.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
	public interface IMinCommissionAssetProviderFactory
	{
		IMinCommissionAssetProvider Create(ISymbol symbolModel);
	}
}
