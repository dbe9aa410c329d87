using System;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Partner
{
    /// <summary>
    /// The traders that the signed-in account introduced (its referrals), from the trading server, and their rebates.
    /// Items may be requested while the trading connection is ready; each request loads the whole list again.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IIntroducedTradersRepository))]
    public class IntroducedTradersRepository : ReadyStatusProviderBase, IIntroducedTradersRepository
    {
        private readonly IServerCommunicator _server;
        private readonly IServerConnectionStatusProvider _connection;
        private readonly IRepositoryItemsCollection<IntroducedTrader> _items = new RepositoryItemsCollection<IntroducedTrader>();
        private bool _isLoading;

        public IntroducedTradersRepository(IServerCommunicator server, IServerConnectionStatusProvider connection)
        {
            _server = server;
            _connection = connection;
            InitializeIsReadyWithoutTriggeringEvents(connection.IsReady);
            connection.IsReadyChanged += OnConnectionReadyChanged;
        }

        public IRepositoryItems<IntroducedTrader> Items => _items;

        public bool CanRequestItems => _connection.IsReady && !_isLoading;

        public bool IsLoading => _isLoading;

        public event Action CanRequestItemsChanged;

        public event Action IsLoadingChanged;

        public async void RequestItems()
        {
            SetLoading(true);
            var result = await _server.SendRequestAsTask<ProtoIntroducedTraderListRes>(
                new ProtoIntroducedTraderListReq { FromTime = 0, ToTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }, PublicCancellationToken.None);
            _items.Clear();
            if (result.Succeed)
                _items.AddRange(result.Response.Traders.Select(Convert));
            SetLoading(false);
        }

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

        public void Dispose() => _connection.IsReadyChanged -= OnConnectionReadyChanged;

        /// <summary>Money in the trader's money digits; the USD volumes in cents (chosen: the message gives them no digits).</summary>
        private static IntroducedTrader Convert(ProtoIntroducedTrader trader)
        {
            var unit = (decimal) Math.Pow(10, trader.MoneyDigits);
            return new IntroducedTrader((int) trader.Login, trader.TraderId, DateTimeOffset.FromUnixTimeMilliseconds(trader.CreationDate).UtcDateTime,
                trader.LastLoginDate > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(trader.LastLoginDate).UtcDateTime : (DateTime?) null,
                trader.Balance / unit, trader.DepositCurrency, trader.RebateRate, trader.IntroducingBroker, string.Empty, string.Empty, string.Empty,
                trader.MonthlyVolumeInUsd / 100m, trader.GroupMonthlyVolumeInUsd / 100m, trader.RankId, trader.IbBonus / unit);
        }

        private void OnConnectionReadyChanged()
        {
            IsReady = _connection.IsReady;
            if (!_connection.IsReady)
                _items.Clear();
            CanRequestItemsChanged.Raise();
        }

        private void SetLoading(bool loading)
        {
            _isLoading = loading;
            IsLoadingChanged.Raise();
            CanRequestItemsChanged.Raise();
        }
    }
}
