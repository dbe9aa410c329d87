using System;
using System.Linq;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Partner
{
    /// <summary>The deals of the signed-in partner's referrals between two times, with the partner's share, from the trading server.</summary>
    [Export(InstanceKind.Singleton, typeof(IPartnerDealsRepository))]
    public class PartnerDealsRepository : ServerRangeRepository<PartnerDeal>, IPartnerDealsRepository
    {
        private readonly IServerCommunicator _server;

        public PartnerDealsRepository(IServerCommunicator server, IServerConnectionStatusProvider connection) : base(connection)
        {
            _server = server;
        }

        public void RequestItems(DateTime fromTime, DateTime toTime) => Load(async () =>
        {
            var result = await _server.SendRequestAsTask<ProtoIntroducingBrokerDealListRes>(new ProtoIntroducingBrokerDealListReq
            {
                FromTimestamp = new DateTimeOffset(DateTime.SpecifyKind(fromTime, DateTimeKind.Utc)).ToUnixTimeMilliseconds(),
                ToTimestamp = new DateTimeOffset(DateTime.SpecifyKind(toTime, DateTimeKind.Utc)).ToUnixTimeMilliseconds()
            }, PublicCancellationToken.None);
            return result.Succeed ? result.Response.GetItems().Select(Convert) : Enumerable.Empty<PartnerDeal>();
        });

        /// <summary>
        /// Money in the deal's money digits, the volume in cents. Chosen (the message names no more): the client paid the introducing
        /// broker's commission, the broker paid the pocket commission, the pocket markup is the markup revenue; the symbol shows by its id.
        /// </summary>
        private static PartnerDeal Convert(ProtoIntroducingBrokerDeal deal)
        {
            var unit = (decimal) Math.Pow(10, deal.MoneyDigits);
            return new PartnerDeal(deal.Login, deal.DealId, deal.SymbolId.ToString(), DateTimeOffset.FromUnixTimeMilliseconds(deal.ExecutionTimestamp).UtcDateTime,
                deal.FilledVolume / 100m, deal.IbCommissionsPaid, deal.IntroducingBrokerCommission / unit, deal.PocketCommission / unit, deal.PocketMarkup / unit, deal.Rebate / unit);
        }
    }
}
