// Stand-in for the hub's e-mail and push alerts (part of the hub stand-in, see HubServer.cs): per trader account, whether each
// notification type is sent by e-mail and by push (ProtoCHUpdateNotificationReq) and the margin level each margin call fires at
// (ProtoCHMarginCallUpdateReq), in memory; both are listed with the price alerts (ProtoCHNotificationsListReq,
// HubServer.PriceAlerts.cs). Only what a client stored is held; each change is printed ("notification: …", "margin call: …").
// No options.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        public sealed partial class TraderAccount
        {
            public readonly Dictionary<ProtoCHNotificationType, ProtoCHNotification> Notifications = new Dictionary<ProtoCHNotificationType, ProtoCHNotification>();
            public readonly Dictionary<ProtoCHNotificationType, ProtoCHMarginCall> MarginCalls = new Dictionary<ProtoCHNotificationType, ProtoCHMarginCall>();
        }

        private IHasPayloadType Handle(Session session, ProtoCHUpdateNotificationReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (session.User.Accounts.FirstOrDefault(a => a.Id == request.CtidTraderAccountId) is not TraderAccount account)
                return Error("CH_TRADER_ACCOUNT_NOT_FOUND", "The trading account is not linked to this user");
            var notification = request.Notification;
            notification.UserId = session.User.Id;
            notification.UtcLastUpdateTimestamp = Now;
            account.Notifications[notification.NotificationType] = notification;
            Console.WriteLine($"notification: account {account.Id} ({account.Login}) {notification.NotificationType} email {notification.SendEmail} push {notification.SendPush}");
            return new ProtoCHUpdateNotificationRes();
        }

        private IHasPayloadType Handle(Session session, ProtoCHMarginCallUpdateReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (session.User.Accounts.FirstOrDefault(a => a.Id == request.CtidTraderAccountId) is not TraderAccount account)
                return Error("CH_TRADER_ACCOUNT_NOT_FOUND", "The trading account is not linked to this user");
            var marginCall = request.MarginCall;
            if (marginCall == null || marginCall.MarginLevelThreshold <= 0)
                return Error("CH_INVALID_REQUEST", "A margin call needs a margin level above zero");
            marginCall.UserId = session.User.Id;
            marginCall.UtcLastUpdateTimestamp = Now;
            account.MarginCalls[marginCall.NotificationType] = marginCall;
            Console.WriteLine($"margin call: account {account.Id} ({account.Login}) {marginCall.NotificationType} at {marginCall.MarginLevelThreshold}%");
            return new ProtoCHMarginCallUpdateRes { MarginCall = marginCall };
        }

        /// <summary>The account's stored notifications and margin calls, for the notifications list.</summary>
        private static void AddEmailAlerts(User user, long accountId, ProtoCHNotificationsListRes response)
        {
            if (user.Accounts.FirstOrDefault(a => a.Id == accountId) is not TraderAccount account)
                return;
            response.Notification.AddRange(account.Notifications.Values);
            response.MarginCall.AddRange(account.MarginCalls.Values);
        }
    }
}
