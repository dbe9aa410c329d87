/*
 * Operation codes for log records, one member per request or response message, numbered 1 to 56
 * with no gaps. Reordering or renumbering members changes the serialized value of records already
 * stored or sent, so new members belong after 56.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDLogRecordOperationType
    {
        CHCreateCtidReq = 1,
        CHCreateCtidRes = 2,
        CHLinkTraderAccountReq = 3,
        CHLinkTraderAccountRes = 4,
        CHUnlinkTraderAccountReq = 5,
        CHUnlinkTraderAccountRes = 6,
        CHUpdateNotificationSubscriptionReq = 7,
        CHUpdateNotificationSubscriptionRes = 8,
        CHSubscribeNotificationReq = 9,
        CHSubscribeNotificationRes = 10,
        CHUnsubscribeNotificationReq = 11,
        CHUnsubscribeNotificationRes = 12,
        CHElronexAuthCtidReq = 13,
        CHElronexAuthCtidRes = 14,
        /// <summary>
        /// This request has no matching response member, so from 16 to 27 requests take even
        /// numbers and responses odd ones; parity does not tell a request from a response across
        /// the enum.
        /// </summary>
        CHElronexTokenAuthReq = 15,
        CHElronexOneTimeTokenAuthCtidReq = 16,
        CHElronexOneTimeTokenAuthCtidRes = 17,
        CHAuthCtidFacebookReq = 18,
        CHAuthCtidFacebookRes = 19,
        CHAuthCtidGoogleReq = 20,
        CHAuthCtidGoogleRes = 21,
        CHAuthCtidReq = 22,
        CHAuthCtidRes = 23,
        CHCtidTokenAuthReq = 24,
        CHCtidTokenAuthRes = 25,
        CHSocialAuthCtidReq = 26,
        CHSocialAuthCtidRes = 27,

        /// <summary>
        /// A single error code sits between the paired groups; from 29 on, requests are odd and
        /// responses even again.
        /// </summary>
        ErrorRes = 28,

        ChangeEmailReq = 29,
        ChangeEmailRes = 30,

        ChangeEmailConfirmReq = 31,
        ChangeEmailConfirmRes = 32,

        CtidConfirmReq = 33,
        CtidConfirmRes = 34,

        CtidResetPasswordReq = 35,
        CtidResetPasswordRes = 36,

        CtidSetPasswordReq = 37,
        CtidSetPasswordRes = 38,

        BrokerCtidCreateReq = 39,
        BrokerCtidCreateRes = 40,

        BrokerLinkAccountReq = 41,
        BrokerLinkAccountRes = 42,

        BrokerLinkAccountNoPasswordReq = 43,
        BrokerLinkAccountNoPasswordRes = 44,

        CtidChangePasswordReq = 45,
        CtidChangePasswordRes = 46,

        CtidConfirmResetPasswordReq = 47,
        CtidConfirmResetPasswordRes = 48,

        ManagerChangeCtidTraderAccountReq = 49,
        ManagerChangeCtidTraderAccountRes = 50,

        ManagerDeleteChatHistoryReq = 51,
        ManagerDeleteChatHistoryRes = 52,

        CIDBrokerOneTimeTokenAuthCtidReq = 53,
        CIDBrokerOneTimeTokenAuthCtidRes = 54,

        CIDBrokerTokenAuthCtidReq = 55,
        CIDBrokerTokenAuthCtidRes = 56
    }

}
