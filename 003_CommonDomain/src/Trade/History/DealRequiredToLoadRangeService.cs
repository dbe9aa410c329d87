/*
 * Gathers the inputs for a single history load range and hands them to
 * IClosingLightDealRangeCalculator. The inputs are the user's current time, the server time moved
 * a week ahead as the shared end, and the account registration date as the AllHistory start. Both
 * the inputs and the settings are written to the log before the calculation. DealsLogger is a
 * static wrapper that writes Info messages to a dedicated class logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Common.Domain.Trade.History;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trade.History
{
    [Export(typeof(IDealRequiredToLoadRangeService))]
    public sealed class DealRequiredToLoadRangeService : ReadyStatusWrapper, IDealRequiredToLoadRangeService
    {
        private readonly IClosingLightDealRangeCalculator _closingLightDealRangeCalculator;
        private readonly IServerDateTimeRepository _serverDateTimeRepository;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IUserTimeService _userTimeService;

        /// <summary>
        /// The same repositories and time service are passed to the ReadyStatusWrapper base and are
        /// also kept here.
        /// </summary>
        public DealRequiredToLoadRangeService(IClosingLightDealRangeCalculator closingLightDealRangeCalculator,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IServerDateTimeRepository serverDateTimeRepository,
            IUserTimeService userTimeService)
            : base(
                tradingAccountInfoRepository,
                serverDateTimeRepository,
                userTimeService)
        {
            _closingLightDealRangeCalculator = closingLightDealRangeCalculator;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _serverDateTimeRepository = serverDateTimeRepository;
            _userTimeService = userTimeService;
        }

        public (DateTime From, DateTime To) CalculateRangeForRequestIncludingCache(
            IEnumerable<IHistoryFilterSymbolSettings> settings)
        {
            // The settings are materialized once so that the log line and the calculator enumerate
            // the same items.
            var allSettings = settings.ToArray();
            // Now is supposed to be different to default and Now should be before accountDatetime
            var now = _userTimeService.UserNow.Value;
            // Advancing time by a week for protecting from incorrect calculation of deals closed after user closing a settlement.
            // {-----------------------------------------|now-----|7days-----|now]
            var futureUtc = _serverDateTimeRepository.Now.Value.AddDays(7);

            // The registration date is passed on as UTC, and the calculator asserts that kind.
            var registrationDateUtc = _tradingAccountInfoRepository.TradingAccountInfo.RegistrationDate;

            DealsLogger.Log($"Will calculate required start and end date times for history loading.");
            // Only CustomRange settings log their dates, through FormatForLog.
            DealsLogger.Log($"Now: `{now}`, account registration date: `{registrationDateUtc}`, all filter settings:`{allSettings.Select(r => r.FormatForLog()).JoinToString(" ")}`");
            
            return _closingLightDealRangeCalculator.CalculateRangeForRequestIncludingCache(
                now, futureUtc, registrationDateUtc, allSettings);
        }
    }
    
    [Obsolete("I want to remove this logger after testing will be finished")]
    public static class DealsLogger
    {
        /// <summary>
        /// Writes the message at Info level.
        /// </summary>
        public static void Log(string info)
        {
           _logger.Info(info);
        }

        static readonly ILogger _logger = LoggerFactory.GetClassLogger("CTXM-11367");
    }
}
