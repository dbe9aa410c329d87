using System;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Listeners;
using Common.Domain.Repositories.Account;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Domain.Account
{
    /// <summary>
    /// The trading server's record of the account signed in to (the ready account and its group),
    /// taken at each sign-in and kept up to date by the server's trader updates; UpdatedEvent tells of
    /// either.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITradingAccountInfo), typeof(TradingAccountInfo))]
    public sealed class TradingAccountInfo : ITradingAccountInfo
    {
        private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();

        public TradingAccountInfo(ServerCommunicator communicator)
        {
            communicator.RegisterCallback<ProtoTraderUpdatedEvent>((e, _) =>
            {
                if (e.Trader != null && e.Trader.Login == Login)
                    Update(e.Trader);
            });
        }

        internal void OnSignedIn(ProtoTrader trader, ProtoGroup group)
        {
            Login = trader.Login;
            MarginStopout = group != null && group.ShouldSerializeMarginStopout() ? (decimal) group.MarginStopout : (decimal?) null;
            Update(trader);
        }

        public long Login { get; private set; }
        public AccountType TraderAccountType { get; private set; }
        public TotalMarginCalculationType TotalMarginCalculationType { get; private set; }
        public bool IsLimitedRisk { get; private set; }
        public DateTime RegistrationDate { get; private set; }
        /// <summary>The bonus the broker and the introducing broker gave, in the deposit currency.</summary>
        public decimal TotalBonus { get; private set; }
        /// <summary>The group's stop-out margin level, in percent; null when the group names none.</summary>
        public decimal? MarginStopout { get; private set; }
        public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;

        private void Update(ProtoTrader trader)
        {
            TraderAccountType = (AccountType) trader.AccountType;
            TotalMarginCalculationType = (TotalMarginCalculationType) trader.TotalMarginCalculationType;
            IsLimitedRisk = trader.IsLimitedRisk;
            RegistrationDate = DateTimeOffset.FromUnixTimeMilliseconds(trader.RegistrationTimestamp).UtcDateTime;
            TotalBonus = LinkedAccountRepository.ToMoney(trader.ManagerBonus + trader.IbBonus, trader.MoneyDigits);
            _updatedEvent.ForEachListener(l => l.OnUpdated());
        }
    }

    /// <summary>The info of the account signed in to; ready from the sign-in until the trading connection closes.</summary>
    [Export(InstanceKind.Singleton, typeof(ITradingAccountInfoRepository), typeof(TradingAccountInfoRepository))]
    public class TradingAccountInfoRepository : ReadyStatusProviderBase, ITradingAccountInfoRepository
    {
        private readonly TradingAccountInfo _info;

        public TradingAccountInfoRepository(ServerCommunicator communicator, TradingAccountInfo info)
        {
            _info = info;
            communicator.NotReady += () => IsReady = false;
        }

        public ITradingAccountInfo TradingAccountInfo => _info;

        /// <summary>The trading server's ready account and group after a sign-in.</summary>
        internal void OnSignedIn(ProtoTrader trader, ProtoGroup group)
        {
            _info.OnSignedIn(trader, group);
            IsReady = true;
        }
    }
}
