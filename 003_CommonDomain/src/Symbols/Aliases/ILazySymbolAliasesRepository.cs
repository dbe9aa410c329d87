/*
 * Exposes symbol aliases and a load-if-needed trigger, with an extended ready status to observe
 * loading.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols.Aliases {
	public interface ILazySymbolAliasesRepository : IReadyStatusProviderExtended {
		IEnumerable<SymbolAlias> Items { get; }
		void LoadSymbolAliasesIfNeeded();
	}
}
