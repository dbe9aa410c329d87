/*
 * Covariant snapshot of symbol-bound entries, so a snapshot of a derived entry type converts to a
 * snapshot of its base type.
 */
using Common.Domain.PriceSnapshot;
using System.Collections.Generic;

namespace Common.Domain.Deals
{
	public interface ISnapshot<out T> : ISymbolContainable where T : ISnapshotEntry
	{
		IEnumerable<T> Entries { get; }
	}
}
