/*
 * Asynchronously fetches a guaranteed stop-loss schedule by id, behind a ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Domain.Symbols {
	public interface IGslScheduleRepository : IReadyStatusProvider, IReadyStatusProviderBase {
		IPromise<GetScheduleResult> GetScheduleById(long scheduleId);
	}
}
