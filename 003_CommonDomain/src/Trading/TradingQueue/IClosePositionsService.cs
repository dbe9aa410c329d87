/*
 * Closes positions from parameters, either with no result or through a promise of a result.
 */
using Common.Domain.Trading.Parameters;
using Common.Domain.Promises;

namespace Common.Domain.Trading.TradingQueue
{
	public interface IClosePositionsService
	{
		void ClosePositions(ClosePositionParameter[] closePositionParameters);
		IPromise<PromiseResult> ClosePositionsAsync(ClosePositionParameter[] parameters);
	}
}
