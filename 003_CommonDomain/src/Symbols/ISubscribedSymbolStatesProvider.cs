/*
 * Returns the info states of the symbols that are currently subscribed.
 */
using System.Collections.Generic;

namespace Common.Domain.Symbols {
	public interface ISubscribedSymbolStatesProvider {
		IEnumerable<SymbolInfoState> GetSubscribedSymbolStates();
	}
}
