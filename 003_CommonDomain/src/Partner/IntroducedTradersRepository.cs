using System;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Partner
{
    /// <summary>
    /// The traders that the signed-in account introduced (its referrals), from the trading server, and their rebates.
    /// Items may be requested while the trading connection is ready; each request loads the whole list again.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IIntroducedTradersRepository))]
    public class IntroducedTradersRepository : ServerRangeRepository<IntroducedTrader>, IIntroducedTradersRepository
    {
        private readonly IServerCommunicator _server;

        public IntroducedTradersRepository(IServerCommunicator server, IServerConnectionStatusProvider connection) : base(connection)
        {
            _server = server;
        }

        public void RequestItems() => Load(async () =>
        {
            var result = await _server.SendRequestAsTask<ProtoIntroducedTraderListRes>(
                new ProtoIntroducedTraderListReq { FromTime = 0, ToTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }, PublicCancellationToken.None);
            return result.Succeed ? result.Response.Traders.Select(Convert) : Enumerable.Empty<IntroducedTrader>();
        });

        public IPromise<ServerResult> UpdateRebate(IntroducedTrader trader, int newRebate)
        {
            var promise = new Promise<ServerResult>();
            Send();
            async void Send()
            {
                var result = await _server.SendRequestAsTask<ProtoUpdateRebateRateRes>(
                    new ProtoUpdateRebateRateReq { TraderId = trader.Id, RebateRate = newRebate }, PublicCancellationToken.None);
                if (result.Succeed)
                    trader.UpdateRebate(newRebate);
                promise.RaiseCompleted(result.Succeed ? ServerResult.Success : new ServerResult(result.Error));
            }

            return promise;
        }

        /// <summary>Money in the trader's money digits; the USD volumes in cents (chosen: the message gives them no digits).</summary>
        private static IntroducedTrader Convert(ProtoIntroducedTrader trader)
        {
            var unit = (decimal) Math.Pow(10, trader.MoneyDigits);
            return new IntroducedTrader((int) trader.Login, trader.TraderId, DateTimeOffset.FromUnixTimeMilliseconds(trader.CreationDate).UtcDateTime,
                trader.LastLoginDate > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(trader.LastLoginDate).UtcDateTime : (DateTime?) null,
                trader.Balance / unit, trader.DepositCurrency, trader.RebateRate, trader.IntroducingBroker, string.Empty, string.Empty, string.Empty,
                trader.MonthlyVolumeInUsd / 100m, trader.GroupMonthlyVolumeInUsd / 100m, trader.RankId, trader.IbBonus / unit);
        }
    }
}
