/*
 * Defines protobuf-net message contracts for these request/response pairs: withdraw, cancel
 * withdraw, initial balance, manager initial balance and symbol description. Optional fields live
 * in nullable backing fields whose getters fall back to a default. A matching
 * ShouldSerialize/Reset pair lets protobuf-net emit a field only after it has been assigned. Each
 * message reports its type code through IHasPayloadType as a uint, defaulting to its own enum
 * member. Classes implementing ILoggableProtoObject write their body fields to an
 * IProtoLogBuilder, passing presence flags where a field has them so unset values can be told
 * apart.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Core.Connection.Protobuf.Common;
  
    [global::ProtoBuf.ProtoContract()]
    public class ProtoWithdrawReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
      /// <summary>
      /// Null means payloadType was never assigned or was reset; the getter then returns
      /// PROTO_WITHDRAW_REQ, so reading never yields an unrelated type.
      /// </summary>
      private ProtoCSPayloadType? __pbn__PayloadType;
      /// <summary>
      /// Null means no comment was set; this is kept apart from the empty string so
      /// ShouldSerializeComment can omit field 3 while the getter still returns "".
      /// </summary>
      private string __pbn__Comment;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_WITHDRAW_REQ)]
      public ProtoCSPayloadType PayloadType
      {
        // A new instance with nothing assigned returns PROTO_WITHDRAW_REQ here, and field 1 is
        // left out of the encoded bytes because ShouldSerializePayloadType returns false.
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_WITHDRAW_REQ; }
        set { __pbn__PayloadType = value; }
      }
      /// <summary>
      /// protobuf-net calls this by naming convention to decide whether to write field 1; it is
      /// true only after an explicit set, even if the value set equals the default.
      /// </summary>
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      /// <summary>
      /// Clears presence so the next serialization omits field 1 and the getter falls back to the
      /// default again.
      /// </summary>
      public void ResetPayloadType() => __pbn__PayloadType = null;
      
      /// <summary>
      /// IsRequired makes protobuf-net write field 2 even when Amount is 0, and there is no
      /// presence tracking, so an unassigned Amount cannot be told apart from 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"amount")]
      public long Amount { get; set; }
      
      [global::ProtoBuf.ProtoMember(3, Name=@"comment"), global::System.ComponentModel.DefaultValue("")]
      public string Comment
      {
        // Assigning null is the same as resetting: the getter returns "" and field 3 is omitted.
        get { return __pbn__Comment ?? ""; }
        set { __pbn__Comment = value; }
      }
      public bool ShouldSerializeComment() => __pbn__Comment != null;
      public void ResetComment() => __pbn__Comment = null;

      /// <summary>
      /// Lazily created store for fields this contract does not declare, so unknown data read from
      /// the wire stays with the object and is written back on re-serialization.
      /// </summary>
      private global::ProtoBuf.IExtension __pbn__extensionData;
      /// <summary>
      /// Presence for newWay; the property has no DefaultValue attribute, and the getter falls back
      /// to false when this is null.
      /// </summary>
      private bool? __pbn__NewWay;

      [global::ProtoBuf.ProtoMember(4, Name = @"newWay")]
      public bool NewWay
      {
        get { return __pbn__NewWay ?? default(bool); }
        set { __pbn__NewWay = value; }
      }
      /// <summary>
      /// False until NewWay is assigned, so setting it explicitly to false still writes field 4,
      /// while an untouched flag is omitted.
      /// </summary>
      public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
      public void ResetNewWay() => __pbn__NewWay = null;

      /// <summary>
      /// protobuf-net calls this with createIfMissing true when it meets unknown fields while
      /// reading; with false it returns the existing store, or null, without allocating.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      /// <summary>
      /// The cast goes through the defaulting getter, so an unset request yields
      /// (uint)PROTO_WITHDRAW_REQ rather than 0.
      /// </summary>
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
      /// <summary>
      /// Amount is logged without a presence flag because it is required. Comment and NewWay pass
      /// their ShouldSerialize result, so the builder can tell an unset value from an explicit ""
      /// or false. PayloadType is not logged.
      /// </summary>
      public void Log(IProtoLogBuilder protoLogger) =>
        protoLogger
          .Property(Amount, nameof(Amount))
          .Property(Comment, ShouldSerializeComment(), nameof(Comment))
          .Property(NewWay, ShouldSerializeNewWay(), nameof(NewWay));
    }
  
    /// <summary>
    /// Withdraw response with no body: it carries only the type code, which defaults to
    /// PROTO_WITHDRAW_RES, plus extension storage.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoWithdrawRes : global::ProtoBuf.IExtensible, IHasPayloadType
    {
      private ProtoCSPayloadType? __pbn__PayloadType;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_WITHDRAW_RES)]
      public ProtoCSPayloadType PayloadType
      {
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_WITHDRAW_RES; }
        set { __pbn__PayloadType = value; }
      }
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      public void ResetPayloadType() => __pbn__PayloadType = null;
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
    /// <summary>
    /// Cancel-withdraw request carrying a single required id, logged without a presence flag.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCancelWithdrawReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
      private ProtoCSPayloadType? __pbn__PayloadType;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CANCEL_WITHDRAW_REQ)]
      public ProtoCSPayloadType PayloadType
      {
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CANCEL_WITHDRAW_REQ; }
        set { __pbn__PayloadType = value; }
      }
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      public void ResetPayloadType() => __pbn__PayloadType = null;
      
      /// <summary>
      /// Required like Amount above: it is always written, and an unassigned Id reads as 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id")]
      public long Id { get; set; }
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      public void Log(IProtoLogBuilder builder) => builder.Property(Id, nameof(Id));
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
  
    /// <summary>
    /// Body-less response that does not implement ILoggableProtoObject, so only its type code
    /// identifies it.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCancelWithdrawRes : global::ProtoBuf.IExtensible, IHasPayloadType
    {
      private ProtoCSPayloadType? __pbn__PayloadType;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CANCEL_WITHDRAW_RES)]
      public ProtoCSPayloadType PayloadType
      {
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CANCEL_WITHDRAW_RES; }
        set { __pbn__PayloadType = value; }
      }
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      public void ResetPayloadType() => __pbn__PayloadType = null;
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
    /// <summary>
    /// The initial-balance request has no body fields; the message type alone forms the request.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoGetInitialBalanceReq : global::ProtoBuf.IExtensible, IHasPayloadType
    {
      private ProtoCSPayloadType? __pbn__PayloadType;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_INITIAL_BALANCE_REQ)]
      public ProtoCSPayloadType PayloadType
      {
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_INITIAL_BALANCE_REQ; }
        set { __pbn__PayloadType = value; }
      }
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      public void ResetPayloadType() => __pbn__PayloadType = null;
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
    /// <summary>
    /// Response pairing a balance with moneyDigits; both are optional and both track presence, so a
    /// missing value can be told apart from 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoGetInitialBalanceRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoMoneyDigits
    {
      private ProtoCSPayloadType? __pbn__PayloadType;
      /// <summary>
      /// Null means balance was absent; the getter reports 0L, so check ShouldSerializeBalance to
      /// tell absence from a real zero.
      /// </summary>
      private long? __pbn__Balance;
      /// <summary>
      /// Null means moneyDigits was absent; the value is read both directly and through
      /// IProtoMoneyDigits, reporting 0U when unset.
      /// </summary>
      private uint? __pbn__MoneyDigits;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_INITIAL_BALANCE_RES)]
      public ProtoCSPayloadType PayloadType
      {
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_INITIAL_BALANCE_RES; }
        set { __pbn__PayloadType = value; }
      }
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      public void ResetPayloadType() => __pbn__PayloadType = null;
      
      [global::ProtoBuf.ProtoMember(2, Name=@"balance")]
      public long Balance
      {
        get { return __pbn__Balance ?? 0L; }
        set { __pbn__Balance = value; }
      }
      public bool ShouldSerializeBalance() => __pbn__Balance != null;
      public void ResetBalance() => __pbn__Balance = null;
      
      [global::ProtoBuf.ProtoMember(3, Name=@"moneyDigits")]
      public uint MoneyDigits
      {
        get { return __pbn__MoneyDigits ?? 0U; }
        set { __pbn__MoneyDigits = value; }
      }
      public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
      public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
      /// <summary>
      /// Both fields carry their presence flag. For example, a response decoded with only balance
      /// 500 logs Balance as present and MoneyDigits as unset with value 0.
      /// </summary>
      public void Log(IProtoLogBuilder protoLogger) =>
        protoLogger
          .Property(Balance, ShouldSerializeBalance(), nameof(Balance))
          .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
    }
  
    /// <summary>
    /// Manager variant of the initial-balance request that adds a required traderLogin field,
    /// always written and logged without a presence flag.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoManagerGetInitialBalanceReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
      private ProtoCSPayloadType? __pbn__PayloadType;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_GET_INITIAL_BALANCE_REQ)]
      public ProtoCSPayloadType PayloadType
      {
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_GET_INITIAL_BALANCE_REQ; }
        set { __pbn__PayloadType = value; }
      }
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      public void ResetPayloadType() => __pbn__PayloadType = null;
      
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"traderLogin")]
      public long TraderLogin { get; set; }
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      public void Log(IProtoLogBuilder builder) => builder.Property(TraderLogin, nameof(TraderLogin));
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
  
    /// <summary>
    /// Same field numbers and types as ProtoGetInitialBalanceRes; only the default payload type
    /// differs, so the two are told apart by their type code.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoManagerGetInitialBalanceRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoMoneyDigits
    {
      private ProtoCSPayloadType? __pbn__PayloadType;
      private long? __pbn__Balance;
      private uint? __pbn__MoneyDigits;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_GET_INITIAL_BALANCE_RES)]
      public ProtoCSPayloadType PayloadType
      {
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_GET_INITIAL_BALANCE_RES; }
        set { __pbn__PayloadType = value; }
      }
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      public void ResetPayloadType() => __pbn__PayloadType = null;
      
      [global::ProtoBuf.ProtoMember(2, Name=@"balance")]
      public long Balance
      {
        get { return __pbn__Balance ?? 0L; }
        set { __pbn__Balance = value; }
      }
      public bool ShouldSerializeBalance() => __pbn__Balance != null;
      public void ResetBalance() => __pbn__Balance = null;
      
      [global::ProtoBuf.ProtoMember(3, Name=@"moneyDigits")]
      public uint MoneyDigits
      {
        get { return __pbn__MoneyDigits ?? 0U; }
        set { __pbn__MoneyDigits = value; }
      }
      public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
      public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
      public void Log(IProtoLogBuilder protoLogger) =>
        protoLogger
          .Property(Balance, ShouldSerializeBalance(), nameof(Balance))
          .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
    }
  
    /// <summary>
    /// Symbol-description request with a required symbolId, logged without a presence flag.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoGetSymbolDescriptionReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
      private ProtoCSPayloadType? __pbn__PayloadType;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_DESCRIPTION_REQ)]
      public ProtoCSPayloadType PayloadType
      {
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_DESCRIPTION_REQ; }
        set { __pbn__PayloadType = value; }
      }
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      public void ResetPayloadType() => __pbn__PayloadType = null;
      
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"symbolId")]
      public long SymbolId { get; set; }
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
      public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(SymbolId, nameof(SymbolId));
    }
  
    /// <summary>
    /// Response wrapping a nested ProtoSymbolDescription message as field 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoGetSymbolDescriptionRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
      private ProtoCSPayloadType? __pbn__PayloadType;
      
      [global::ProtoBuf.ProtoMember(1, Name=@"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_DESCRIPTION_RES)]
      public ProtoCSPayloadType PayloadType
      {
        get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_DESCRIPTION_RES; }
        set { __pbn__PayloadType = value; }
      }
      public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
      public void ResetPayloadType() => __pbn__PayloadType = null;
      
      [global::ProtoBuf.ProtoMember(2, Name=@"symbolDescription")]
      public ProtoSymbolDescription SymbolDescription { get; set; }
      private global::ProtoBuf.IExtension __pbn__extensionData;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
      uint IHasPayloadType.PayloadType => (uint)PayloadType;
      /// <summary>
      /// Presence is taken from the null check, since the class has no
      /// ShouldSerializeSymbolDescription.
      /// </summary>
      public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(SymbolDescription, null != SymbolDescription, nameof(SymbolDescription));
    }
  
}
