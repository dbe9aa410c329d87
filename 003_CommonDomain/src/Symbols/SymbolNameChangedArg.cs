/*
 * Old and new name of one renamed symbol, sent in batches by ISymbolNameChangedProvider.
 */
namespace Common.Domain.Symbols {
	public struct SymbolNameChangedArg {
		public string OldSymbolName;
		public string NewSymbolName;
	}
}
