/*
 * A reduced symbol description with identity, display, tags, category, asset class and sorting
 * data; Update takes a newer instance of the same shape.
 */
using Common.Domain.Instrumentation;

namespace Common.Domain.Symbols {
	public interface ILightSymbol {
		long Id { get; }
		string Name { get; }
		SymbolPersistenceId PersistenceId { get; }
		string Description { get; }
		bool IsEnabled { get; }
		bool IsInPopularMarkets { get; }
		decimal SortingNumber { get; }
		string Tags { get; }
		ISymbolCategory SymbolCategory { get; }
		IAssetClass AssetClass { get; }
		void Update(ILightSymbol newSymbol);
	}
}
