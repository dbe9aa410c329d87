/*
 * Defines the protobuf-net contract for an execution event carrying trader identity, broker
 * context, symbol and currency names, an execution type and optional position, order, deal and
 * deposit payloads. Required members are always written. Optional scalars and strings keep
 * nullable backing fields so that unset can be told apart from empty or default, and protobuf-net
 * calls the matching ShouldSerialize methods to skip unset ones. Log hands every member to an
 * IProtoLogBuilder.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCSBlotterExecutionEvent : global::ProtoBuf.IExtensible, ILoggableProtoObject
  {
    /// <summary>
    /// Holds wire fields that no member here maps, so GetExtensionObject can keep them when the
    /// message is written again.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// IsRequired makes protobuf-net write this member even when it holds the default value 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"traderLogin")]
    public long TraderLogin { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"brokerName")]
    public string BrokerName { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"environment")]
    public string Environment { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"plant")]
    public string Plant { get; set; }

    /// <summary>
    /// Null means never set or reset; the getter still returns an empty string, so callers cannot
    /// tell unset from empty without ShouldSerializeSymbolName.
    /// </summary>
    private string __pbn__SymbolName;
    [global::ProtoBuf.ProtoMember(5, Name=@"symbolName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string SymbolName
    {
      get { return __pbn__SymbolName ?? ""; }
      set { __pbn__SymbolName = value; }
    }
    /// <summary>
    /// Found by protobuf-net through its naming convention: when it returns false the field is left
    /// out of the output.
    /// </summary>
    public bool ShouldSerializeSymbolName() => __pbn__SymbolName != null;
    /// <summary>
    /// Returns the member to the unset state, so it is no longer serialized and reads back as an
    /// empty string.
    /// </summary>
    public void ResetSymbolName() => __pbn__SymbolName = null;

    private string __pbn__SymbolBaseAssetName;
    [global::ProtoBuf.ProtoMember(6, Name=@"symbolBaseAssetName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string SymbolBaseAssetName
    {
      get { return __pbn__SymbolBaseAssetName ?? ""; }
      set { __pbn__SymbolBaseAssetName = value; }
    }
    public bool ShouldSerializeSymbolBaseAssetName() => __pbn__SymbolBaseAssetName != null;
    public void ResetSymbolBaseAssetName() => __pbn__SymbolBaseAssetName = null;

    private string __pbn__SymbolQuoteAssetName;
    [global::ProtoBuf.ProtoMember(7, Name=@"symbolQuoteAssetName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string SymbolQuoteAssetName
    {
      get { return __pbn__SymbolQuoteAssetName ?? ""; }
      set { __pbn__SymbolQuoteAssetName = value; }
    }
    public bool ShouldSerializeSymbolQuoteAssetName() => __pbn__SymbolQuoteAssetName != null;
    public void ResetSymbolQuoteAssetName() => __pbn__SymbolQuoteAssetName = null;

    private string __pbn__DepositCurrency;
    [global::ProtoBuf.ProtoMember(8, Name=@"depositCurrency")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DepositCurrency
    {
      get { return __pbn__DepositCurrency ?? ""; }
      set { __pbn__DepositCurrency = value; }
    }
    public bool ShouldSerializeDepositCurrency() => __pbn__DepositCurrency != null;
    public void ResetDepositCurrency() => __pbn__DepositCurrency = null;

    /// <summary>
    /// Starts as ORDER_ACCEPTED on a new instance and, being required, is written even if never
    /// assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"executionType")]
    public ProtoExecutionType ExecutionType { get; set; } = ProtoExecutionType.ORDER_ACCEPTED;

    /// <summary>
    /// Message members have no set flag; a null reference is not written, and Log receives it as it
    /// is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"position")]
    public ProtoPosition Position { get; set; }

    [global::ProtoBuf.ProtoMember(11, Name=@"order")]
    public ProtoOrder Order { get; set; }

    [global::ProtoBuf.ProtoMember(12, Name=@"deal")]
    public ProtoDeal Deal { get; set; }

    [global::ProtoBuf.ProtoMember(13, Name=@"depositWithdraw")]
    public ProtoDepositWithdraw DepositWithdraw { get; set; }

    [global::ProtoBuf.ProtoMember(14, Name=@"bonusDepositWithdraw")]
    public ProtoBonusDepositWithdraw BonusDepositWithdraw { get; set; }

    private string __pbn__ErrorCode;
    [global::ProtoBuf.ProtoMember(15, Name=@"errorCode")]
    [global::System.ComponentModel.DefaultValue("")]
    public string ErrorCode
    {
      get { return __pbn__ErrorCode ?? ""; }
      set { __pbn__ErrorCode = value; }
    }
    public bool ShouldSerializeErrorCode() => __pbn__ErrorCode != null;
    public void ResetErrorCode() => __pbn__ErrorCode = null;

    /// <summary>
    /// An unset id reads as 0 while ShouldSerializeEventId reports false; assigning 0 explicitly
    /// makes it true, so the 0 is sent.
    /// </summary>
    private ulong? __pbn__EventId;
    [global::ProtoBuf.ProtoMember(16, Name=@"eventId")]
    public ulong EventId
    {
      get { return __pbn__EventId ?? default; }
      set { __pbn__EventId = value; }
    }
    public bool ShouldSerializeEventId() => __pbn__EventId != null;
    public void ResetEventId() => __pbn__EventId = null;

    /// <summary>
    /// Unset reads as false, the same as an explicit false, except for
    /// ShouldSerializeIsServerEvent.
    /// </summary>
    private bool? __pbn__IsServerEvent;
    [global::ProtoBuf.ProtoMember(17, Name=@"isServerEvent")]
    public bool IsServerEvent
    {
      get { return __pbn__IsServerEvent ?? false; }
      set { __pbn__IsServerEvent = value; }
    }
    public bool ShouldSerializeIsServerEvent() => __pbn__IsServerEvent != null;
    public void ResetIsServerEvent() => __pbn__IsServerEvent = null;
    
    /// <summary>
    /// Explicit IExtensible implementation; the library creates the extension store on demand when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Lists members alphabetically by name. Optional ones also pass their ShouldSerialize result
    /// so the builder knows which were set, while required and message members pass only the value.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder
        .Property(BonusDepositWithdraw, nameof(BonusDepositWithdraw))
        .Property(BrokerName, nameof(BrokerName))
        .Property(Deal, nameof(Deal))
        .Property(DepositCurrency, ShouldSerializeDepositCurrency(), nameof(DepositCurrency))
        .Property(DepositWithdraw, nameof(DepositWithdraw))
        .Property(Environment, nameof(Environment))
        .Property(ErrorCode, ShouldSerializeErrorCode(), nameof(ErrorCode))
        .Property(EventId, ShouldSerializeEventId(), nameof(EventId))
        .Property(ExecutionType, nameof(ExecutionType))
        .Property(IsServerEvent, ShouldSerializeIsServerEvent(), nameof(IsServerEvent))
        .Property(Order, nameof(Order))
        .Property(Plant, nameof(Plant))
        .Property(Position, nameof(Position))
        .Property(SymbolBaseAssetName, ShouldSerializeSymbolBaseAssetName(), nameof(SymbolBaseAssetName))
        .Property(SymbolName, ShouldSerializeSymbolName(), nameof(SymbolName))
        .Property(SymbolQuoteAssetName, ShouldSerializeSymbolQuoteAssetName(), nameof(SymbolQuoteAssetName))
        .Property(TraderLogin, nameof(TraderLogin));
    }
  }
}
