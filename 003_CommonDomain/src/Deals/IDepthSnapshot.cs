/*
 * Snapshot of depth entries for a symbol, exposed both through Entries and through Depthes.
 */
using Common.Domain.PriceSnapshot;
using System.Collections.Generic;

namespace Common.Domain.Deals
{
	public interface IDepthSnapshot : ISnapshot<DepthSnapshotEntry>
	{
		IEnumerable<DepthSnapshotEntry> Depthes { get; }
	}
}
