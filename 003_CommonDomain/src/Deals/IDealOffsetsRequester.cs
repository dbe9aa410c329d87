/*
 * Requests a deal's offset lists by deal id, wrapping the answer in a Result and taking a public
 * cancellation token.
 */
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;
using System.Threading.Tasks;

namespace Common.Domain.Deals
{
	public interface IDealOffsetsRequester
	{
		Task<Result<IDealOffsets>> RequestDealOffsetList(long dealId, IPublicCancellationToken publicCancellationToken);
	}
}
