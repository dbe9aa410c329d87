/*
 * Readiness-reporting service that receives a depth snapshot and applies it to a new deal.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Deals
{
	public interface IDepthSnapshotService : IReadyStatusProvider
	{
		void ReceiveAndApplyDepthSnapshot(IDeal newDeal);
	}
}
