/*
 * Tells a missing symbol apart from any other failure of a symbol lookup.
 */
namespace Common.Domain.Symbols {
	public enum GetSymbolError {
		SymbolNotFound,
		Other
	}
}
