/*
 * Exposes a disposable collection of light symbols, with a ready status to check before reading
 * Items.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Symbols.AffectedSymbols {
	public interface IAffectedSymbolRepository : IReadyStatusProvider, IDisposable {
		IRepositoryItems<ILightSymbol> Items { get; }
	}
}
