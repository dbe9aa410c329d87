/*
 * Declares message types of the CId protocol as protobuf-net contracts, so that messages of these
 * kinds can be read and written by type. Each is an empty class: its ProtoContract attribute makes
 * protobuf-net accept it, and its Extensible base holds whatever fields arrive. Requests end in
 * Req, replies in Res, and the rest end in Event.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    // Contracts that the map module names and no other code of the program reads or writes. Their
    // fields are not known here, so they declare none: the fields of a received message are kept
    // as extension data (Extensible) and written back unchanged.
    [ProtoContract] public class ProtoCHCtidTraderAccountTransactionHistoryListReq : Extensible { }
    /// <summary>
    /// With no declared members, every class here reads the same bytes the same way, so only the
    /// type chosen for deserialization tells one message from another.
    /// </summary>
    [ProtoContract] public class ProtoCHCtidTraderAccountTransactionHistoryListRes : Extensible { }
    [ProtoContract] public class ProtoCHCtidTraderAccountTransactionRevokeReq : Extensible { }
    [ProtoContract] public class ProtoCHCtidTraderAccountTransactionRevokeRes : Extensible { }
    [ProtoContract] public class ProtoCHCtidTraderAccountTransactionSubmitReq : Extensible { }
    [ProtoContract] public class ProtoCHCtidTraderAccountTransactionSubmitRes : Extensible { }
    /// <summary>
    /// A new instance that was never filled from the wire has no extension data, so serializing it
    /// writes an empty message.
    /// </summary>
    [ProtoContract] public class ProtoCHElronexChangeCtidPasswordReq : Extensible { }
    [ProtoContract] public class ProtoCHElronexChangeCtidPasswordRes : Extensible { }
    [ProtoContract] public class ProtoCHElronexForgotCtidPasswordReq : Extensible { }
    [ProtoContract] public class ProtoCHElronexForgotCtidPasswordRes : Extensible { }
    /// <summary>
    /// Event types follow the same rule as Req and Res: their field values stay reachable only
    /// through the protobuf-net extension API by field number, since there are no properties.
    /// </summary>
    [ProtoContract] public class ProtoCIDAttributeCtidEvent : Extensible { }
    [ProtoContract] public class ProtoCIDCreateInAppOneTimeTokenReq : Extensible { }
    [ProtoContract] public class ProtoCIDCreateInAppOneTimeTokenRes : Extensible { }
    [ProtoContract] public class ProtoCIDCrudFunnelReq : Extensible { }
    [ProtoContract] public class ProtoCIDCrudFunnelRes : Extensible { }
    [ProtoContract] public class ProtoCIDCrudHookReq : Extensible { }
    [ProtoContract] public class ProtoCIDCrudHookRes : Extensible { }
    [ProtoContract] public class ProtoCIDCtidKycDocumentDeleteReq : Extensible { }
    [ProtoContract] public class ProtoCIDCtidKycDocumentDeleteRes : Extensible { }
    [ProtoContract] public class ProtoCIDCtidKycDocumentUpdateReq : Extensible { }
    [ProtoContract] public class ProtoCIDCtidKycDocumentUpdateRes : Extensible { }
    [ProtoContract] public class ProtoCIDCtidKycDownloadDocumentReq : Extensible { }
    [ProtoContract] public class ProtoCIDCtidKycDownloadDocumentRes : Extensible { }
    [ProtoContract] public class ProtoCIDCtidKycSkipDocReq : Extensible { }
    [ProtoContract] public class ProtoCIDCtidKycSkipDocRes : Extensible { }
    [ProtoContract] public class ProtoCIDFunnelChangedEvent : Extensible { }
    [ProtoContract] public class ProtoCIDFunnelListReq : Extensible { }
    [ProtoContract] public class ProtoCIDFunnelListRes : Extensible { }
    [ProtoContract] public class ProtoCIDGetOneTimeAuthTokenReq : Extensible { }
    [ProtoContract] public class ProtoCIDGetOneTimeAuthTokenRes : Extensible { }
    [ProtoContract] public class ProtoCIDGuiSettingsRes : Extensible { }
    [ProtoContract] public class ProtoCIDHookChangedEvent : Extensible { }
    [ProtoContract] public class ProtoCIDHookListReq : Extensible { }
    [ProtoContract] public class ProtoCIDHookListRes : Extensible { }
    [ProtoContract] public class ProtoCIDLogRecordListReq : Extensible { }
    [ProtoContract] public class ProtoCIDManagerCountUnreadMessageReq : Extensible { }
    [ProtoContract] public class ProtoCIDManagerCountUnreadMessageRes : Extensible { }
    [ProtoContract] public class ProtoCIDManagerCtidPerPlantUpdateEvent : Extensible { }
    [ProtoContract] public class ProtoCIDManagerExpiryDocumentListReq : Extensible { }
    [ProtoContract] public class ProtoCIDManagerExpiryDocumentListRes : Extensible { }
    [ProtoContract] public class ProtoCIDManagerMarketingLinkDeactivateReq : Extensible { }
    [ProtoContract] public class ProtoCIDManagerMarketingLinkDeactivateRes : Extensible { }
    [ProtoContract] public class ProtoCIDManagerMessagesInfoReq : Extensible { }
    [ProtoContract] public class ProtoCIDManagerMessagesInfoRes : Extensible { }
    [ProtoContract] public class ProtoCIDManagerSetMessageReadReq : Extensible { }
    [ProtoContract] public class ProtoCIDManagerSetMessageReadRes : Extensible { }
    [ProtoContract] public class ProtoCIDManagerUpdateUserCommentReq : Extensible { }
    [ProtoContract] public class ProtoCIDManagerUpdateUserCommentRes : Extensible { }
    [ProtoContract] public class ProtoCIDManagerUserCommentEvent : Extensible { }
    [ProtoContract] public class ProtoCIDMarketingLinkDeactivatedEvent : Extensible { }
}
