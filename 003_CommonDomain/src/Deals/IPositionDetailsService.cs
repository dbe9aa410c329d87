/*
 * Loads the details of one position by id, returning them in a Result and taking a public
 * cancellation token.
 */
using Common.Domain.Trading.Orders;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;
using System.Threading.Tasks;

namespace Common.Domain.Deals
{
	public interface IPositionDetailsService
	{
		Task<Result<IPositionDetails>> GetPositionDetailsAsync(long positionId, IPublicCancellationToken publicCancellationToken);
	}
}
