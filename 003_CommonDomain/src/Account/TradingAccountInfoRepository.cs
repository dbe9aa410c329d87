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
    /// kept up to date by the server's trader updates; ready while signed in.
    /// </summary>
    public sealed class TradingAccountInfo : ITradingAccountInfo
    {
        private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();

        internal TradingAccountInfo(ProtoTrader trader, ProtoGroup group)
        {
            Login = trader.Login;
            MarginStopout = group != null && group.ShouldSerializeMarginStopout() ? (decimal) group.MarginStopout : (decimal?) null;
            Update(trader);
        }

        public long Login { get; }
        public AccountType TraderAccountType { get; private set; }
        public TotalMarginCalculationType TotalMarginCalculationType { get; private set; }
        public bool IsLimitedRisk { get; private set; }
        public DateTime RegistrationDate { get; private set; }
        /// <summary>The bonus the broker and the introducing broker gave, in the deposit currency.</summary>
        public decimal TotalBonus { get; private set; }
        /// <summary>The group's stop-out margin level, in percent; null when the group names none.</summary>
        public decimal? MarginStopout { get; }
        public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;

        internal void Update(ProtoTrader trader)
        {
            TraderAccountType = (AccountType) trader.AccountType;
            TotalMarginCalculationType = (TotalMarginCalculationType) trader.TotalMarginCalculationType;
            IsLimitedRisk = trader.IsLimitedRisk;
            RegistrationDate = DateTimeOffset.FromUnixTimeMilliseconds(trader.RegistrationTimestamp).UtcDateTime;
            TotalBonus = LinkedAccountRepository.ToMoney(trader.ManagerBonus + trader.IbBonus, trader.MoneyDigits);
            _updatedEvent.ForEachListener(l => l.OnUpdated());
        }
    }

    [Export(InstanceKind.Singleton, typeof(ITradingAccountInfoRepository), typeof(TradingAccountInfoRepository))]
    public class TradingAccountInfoRepository : ReadyStatusProviderBase, ITradingAccountInfoRepository
    {
        private TradingAccountInfo _info;

        public TradingAccountInfoRepository(ServerCommunicator communicator)
        {
            communicator.NotReady += () => IsReady = false;
            communicator.RegisterCallback<ProtoTraderUpdatedEvent>((e, _) =>
            {
                if (_info != null && e.Trader?.Login == _info.Login)
                    _info.Update(e.Trader);
            });
        }

        public ITradingAccountInfo TradingAccountInfo => _info;

        /// <summary>The trading server's ready account and group after a sign-in.</summary>
        internal void OnSignedIn(ProtoTrader trader, ProtoGroup group)
        {
            _info = new TradingAccountInfo(trader, group);
            IsReady = true;
        }
    }
}
