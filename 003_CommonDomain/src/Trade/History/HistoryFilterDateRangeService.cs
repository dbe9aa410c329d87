/*
 * Turns a symbol's history filter into a concrete date range in user time and tests whether a UTC
 * instant falls inside it. The inputs stored in UTC, which are the registration date and the
 * custom From and To, are converted to user time before the work is passed to
 * IClosingLightDealRangeCalculator. IsWithinRange then converts the result back to UTC for the
 * comparison.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Common.Domain.Trade.History;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Domain.Trade.History
{
    [Export(typeof(IHistoryFilterDateRangeService))]
    public sealed class HistoryFilterDateRangeService : ReadyStatusWrapper, IHistoryFilterDateRangeService
    {
        private readonly IClosingLightDealRangeCalculator   _closingLightDealRangeCalculator;
        private readonly ITradingAccountInfoRepository      _tradingAccountInfoRepository;
        private readonly IUserTimeService                   _userTimeService;

        public HistoryFilterDateRangeService(IUserTimeService userTimeService, ITradingAccountInfoRepository tradingAccountInfoRepository,
            IClosingLightDealRangeCalculator closingLightDealRangeCalculator)
            : base(userTimeService, tradingAccountInfoRepository)
        {
            _userTimeService = userTimeService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _closingLightDealRangeCalculator = closingLightDealRangeCalculator;
        }

        public (DateTime From, DateTime To) CalculateRangeInUserTime(IHistoryFilterSymbolSettings settings)
        {
            var nowLocal = _userTimeService.UserNow.NotNull();
            // Only AllHistory uses the registration date and only CustomRange uses From and To,
            // but all three are converted on every call.
            var accountRegistrationDateTimeInUserTime = _userTimeService.UtcToUserTime(_tradingAccountInfoRepository.TradingAccountInfo.RegistrationDate);
            var fromLocal = _userTimeService.UtcToUserTime(settings.FromDateUtc);
            var toLocal = _userTimeService.UtcToUserTime(settings.ToDateUtc);
            
            return _closingLightDealRangeCalculator.CalculateRangeInUserTime(fromLocal, toLocal, settings.Period, 
                                                                             nowLocal, accountRegistrationDateTimeInUserTime);
        }

        public bool IsWithinRange(IHistoryFilterSymbolSettings settings, DateTime dateTimeInUtc)
        {
            dateTimeInUtc.AssertUtc(nameof(IsWithinRange));
            var (fromLocal, toLocal) = CalculateRangeInUserTime(settings);
            // Converting the bounds back to UTC lets the check compare them with the UTC input
            // directly.
            var (fromUtc, toUtc) = _userTimeService.UserTimeToUtc(fromLocal, toLocal);
            
            fromLocal.AssertLocal(nameof(IsWithinRange));
            toLocal.AssertLocal(nameof(IsWithinRange));
            fromUtc.AssertUtc(nameof(IsWithinRange));
            toUtc.AssertUtc(nameof(IsWithinRange));
            
            // Both bounds are inclusive. For Today with now at 14:00 user time, a deal at exactly
            // midnight or at 13:59 is within the range, and one a minute after now is not.
            return fromUtc <= dateTimeInUtc && dateTimeInUtc <= toUtc;
        }
    }
}
