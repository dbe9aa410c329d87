using Common.Domain.Promises;

namespace Common.Domain.EconomicCalendar.Repositories
{
    /// <summary>
    /// The events of a calendar request; null on failure.
    /// </summary>
    public class LoadingEconomicCalendarResult : PromiseResult
    {
        public LoadingEconomicCalendarResult(bool succeed, IEconomicEventInfo[] news) : base(succeed)
        {
            News = news;
        }

        public IEconomicEventInfo[] News { get; }
    }

    /// <summary>
    /// The event found by id; null on failure.
    /// </summary>
    public class GetEconomicEventByIdPromiseResult : PromiseResult
    {
        public GetEconomicEventByIdPromiseResult(bool succeed, IEconomicEventInfo eventInfo) : base(succeed)
        {
            EventInfo = eventInfo;
        }

        public IEconomicEventInfo EventInfo { get; }
    }
}
