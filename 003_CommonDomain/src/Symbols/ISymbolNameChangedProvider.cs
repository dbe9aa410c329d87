/*
 * Raises batches of old-to-new name pairs when symbols are renamed.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Symbols {
	public interface ISymbolNameChangedProvider {
		event Action<IEnumerable<SymbolNameChangedArg>> SymbolNameChanged;
	}
}
