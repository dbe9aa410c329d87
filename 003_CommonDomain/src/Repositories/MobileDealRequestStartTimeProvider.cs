/*
 * Supplies the earliest time for deal requests as the server's current UTC time minus one calendar
 * month. Readiness is handled by the ReadyStatusWrapper base, which is given the time service.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Deals;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Repositories
{
    [Export(InstanceKind.SingleInstance, typeof(IDealRequestStartTimeProvider))]
    public class MobileDealRequestStartTimeProvider : ReadyStatusWrapper, IDealRequestStartTimeProvider
    {
        private readonly ITimeService _timeService;

        public MobileDealRequestStartTimeProvider(ITimeService timeService)
            : base(timeService)
        {
            _timeService = timeService;
        }

        public DateTime GetDealRequestStartTime()
        {
            // AddMonths clamps the day to the end of the shorter month, so the 31st of a month
            // that follows a 30-day month maps to the 30th.
            return _timeService.ServerUtcNow.NotNull().AddMonths(-1);
        }
    }
}
