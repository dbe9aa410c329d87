/*
 * Declares the JavaMirror protocol's message types as protobuf-net contracts, each an empty class
 * on the Extensible base. Messages of these kinds can be read and written by type, with their
 * fields carried as raw extension data. Names ending in Req and Res pair requests with replies,
 * and Event names the others.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    // Contracts that the map module names and no other code of the program reads or writes. Their
    // fields are not known here, so they declare none: the fields of a received message are kept
    // as extension data (Extensible) and written back unchanged.
    [ProtoContract] public class ProtoCHMirrorTradeExecutionEvent : Extensible { }
    /// <summary>
    /// Every class here is the same empty contract, so bytes of any of these kinds deserialize into
    /// any of them; the chosen type is the only thing telling them apart.
    /// </summary>
    [ProtoContract] public class ProtoCHRecentTradeSignalListReq : Extensible { }
    [ProtoContract] public class ProtoCHRecentTradeSignalListRes : Extensible { }
    [ProtoContract] public class ProtoCHSubscribeAccountTradingExecutionEventsReq : Extensible { }
    [ProtoContract] public class ProtoCHSubscribeAccountTradingExecutionEventsRes : Extensible { }
    [ProtoContract] public class ProtoCHSubscribeTradeSignalsReq : Extensible { }
    [ProtoContract] public class ProtoCHSubscribeTradeSignalsRes : Extensible { }
    [ProtoContract] public class ProtoCHTradeSignalEvent : Extensible { }
    [ProtoContract] public class ProtoCHUnsubscribeTradeSignalsReq : Extensible { }
    [ProtoContract] public class ProtoCHUnsubscribeTradeSignalsRes : Extensible { }
    /// <summary>
    /// An instance created with new rather than read from the wire carries no fields and serializes
    /// to an empty message.
    /// </summary>
    [ProtoContract] public class ProtoJMManagerDepositInvestmentReq : Extensible { }
    [ProtoContract] public class ProtoJMManagerDepositInvestmentRes : Extensible { }
    [ProtoContract] public class ProtoJMManagerGetStrategyProviderReq : Extensible { }
    [ProtoContract] public class ProtoJMManagerLogRecordByIdReq : Extensible { }
    [ProtoContract] public class ProtoJMManagerLogRecordByIdRes : Extensible { }
    [ProtoContract] public class ProtoJMManagerLogRecordListRes : Extensible { }
    [ProtoContract] public class ProtoJMManagerProviderListReq : Extensible { }
    [ProtoContract] public class ProtoJMManagerProviderListRes : Extensible { }
    [ProtoContract] public class ProtoJMManagerStartProviderReq : Extensible { }
    [ProtoContract] public class ProtoJMManagerStartProviderRes : Extensible { }
    [ProtoContract] public class ProtoJMManagerStopProviderReq : Extensible { }
    [ProtoContract] public class ProtoJMManagerStopProviderRes : Extensible { }
    [ProtoContract] public class ProtoJMManagerWithdrawInvestmentReq : Extensible { }
    [ProtoContract] public class ProtoJMManagerWithdrawInvestmentRes : Extensible { }
    [ProtoContract] public class ProtoJMStrategyProviderDealListReq : Extensible { }
    [ProtoContract] public class ProtoJMStrategyProviderDealListRes : Extensible { }
    [ProtoContract] public class ProtoJMSubscribeTraderExecutionEventsReq : Extensible { }
}
