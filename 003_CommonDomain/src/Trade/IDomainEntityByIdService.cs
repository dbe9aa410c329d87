/*
 * Fetches an entity of type TDomain by numeric id asynchronously and cancellably, wrapped in
 * GetEntityResult.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Trade
{
	public interface IDomainEntityByIdService<TDomain> : IReadyStatusProvider
	{
		Task<GetEntityResult<TDomain>> GetEntity(long entityId, IPublicCancellationToken publicCancellationToken);
	}
}
