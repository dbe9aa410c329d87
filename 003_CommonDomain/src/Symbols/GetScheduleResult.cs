/*
 * Server result for a GslSchedule request, holding either an Error or the schedule through the
 * matching base constructor.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Symbols.GuaranteedStopLoss;

namespace Common.Domain.Symbols
{
    public class GetScheduleResult : ServerResult<GslSchedule>
    {
        public GetScheduleResult(Error error) : base(error) { }

        public GetScheduleResult(GslSchedule result) : base(result) { }
    }
}
