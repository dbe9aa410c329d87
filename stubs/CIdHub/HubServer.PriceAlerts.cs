// Stand-in for the hub's price alerts (part of the hub stand-in, see HubServer.cs): each user's alerts in memory,
// created, changed and deleted through ProtoCHCrudPriceAlertReq and listed through ProtoCHNotificationsListReq (with the
// account's e-mail alerts and margin calls, HubServer.EmailAlerts.cs). The
// order matcher (HubServer.Orders.cs) checks them against the moving prices; an alert whose condition is met is
// removed and its user's hub connections get a ProtoCHPriceAlertUpdateEvent with the TRIGGERED action.
using System.Collections.Generic;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        public sealed partial class User
        {
            /// <summary>The user's price alerts, with the trader account each was set for.</summary>
            internal readonly List<(long AccountId, ProtoCHPriceAlert Alert)> PriceAlerts = new List<(long, ProtoCHPriceAlert)>();
        }

        private IHasPayloadType Handle(Session session, ProtoCHCrudPriceAlertReq request)
        {
            var user = session.User;
            if (user == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            var alert = request.PriceAlert;
            var index = alert == null ? -1 : user.PriceAlerts.FindIndex(a => a.Alert.Id == alert.Id);
            switch (request.Action)
            {
                case ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_CREATED:
                    if (alert == null || string.IsNullOrEmpty(alert.SymbolName) || alert.Price <= 0)
                        return Error("CH_INVALID_REQUEST", "An alert needs a symbol and a price above zero");
                    if (SymbolIdByName(alert.SymbolName) is not long symbolId)
                        return Error("CH_SYMBOL_NOT_FOUND", $"No symbol {alert.SymbolName}");
                    alert.Id = NextTradingId();
                    alert.UserId = user.Id;
                    alert.SymbolId = symbolId;
                    alert.UtcLastUpdateTimestamp = Now;
                    user.PriceAlerts.Add((request.CtidTraderAccountId, alert));
                    StartMatcher();
                    break;
                case ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_UPDATED:
                    if (index < 0)
                        return Error("CH_ENTITY_NOT_FOUND", "No such alert");
                    alert.UserId = user.Id;
                    alert.SymbolId = SymbolIdByName(alert.SymbolName) ?? user.PriceAlerts[index].Alert.SymbolId;
                    alert.UtcLastUpdateTimestamp = Now;
                    user.PriceAlerts[index] = (user.PriceAlerts[index].AccountId, alert);
                    break;
                case ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_DELETED:
                    if (index < 0)
                        return Error("CH_ENTITY_NOT_FOUND", "No such alert");
                    alert = user.PriceAlerts[index].Alert;
                    user.PriceAlerts.RemoveAt(index);
                    break;
                default:
                    return Error("CH_INVALID_REQUEST", $"Unsupported action {request.Action}");
            }
            return new ProtoCHCrudPriceAlertRes { PriceAlert = alert };
        }

        private IHasPayloadType Handle(Session session, ProtoCHNotificationsListReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            var response = new ProtoCHNotificationsListRes();
            response.PriceAlert.AddRange(session.User.PriceAlerts.Where(a => a.AccountId == request.CtidTraderAccountId).Select(a => a.Alert));
            AddEmailAlerts(session.User, request.CtidTraderAccountId, response);
            return response;
        }

        /// <summary>Fires the alerts whose condition the current price meets (bid or ask, as the alert says).</summary>
        private void CheckPriceAlerts()
        {
            foreach (var user in _users)
            {
                foreach (var (accountId, alert) in user.PriceAlerts.ToList())
                {
                    var spot = Quote(alert.SymbolId);
                    var price = alert.QuoteType == ProtoQuoteType.ASK ? spot.Ask : spot.Bid;
                    var met = alert.Condition == ProtoCHPriceAlertConditionType.PRICE_CONDITION_GREATER_OR_EQUAL ? price >= alert.Price : price <= alert.Price;
                    if (!met)
                        continue;
                    user.PriceAlerts.Remove((accountId, alert));
                    foreach (var session in Sessions.Where(s => s.User == user && s.Account == null).ToList())
                        session.Push(new ProtoCHPriceAlertUpdateEvent
                            { CtidTraderAccountId = accountId, Action = ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_TRIGGERED, PriceAlert = alert });
                }
            }
        }
    }
}
