/*
 * Defines the protobuf-net request that changes a trader account, carrying a required trader id
 * and an optional broker name. BrokerName and PayloadType use nullable backing fields: the getters
 * substitute a default when unset, and ShouldSerialize reports whether a value was assigned. Log
 * includes the broker name with its set flag, and IHasPayloadType gives the payload type as a
 * uint.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDManagerChangeCtidTraderAccountReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// This ref field holds the lazily created extension store, which keeps fields the class does
    /// not declare.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_CHANGE_CTID_TRADER_ACC_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // A fresh instance reports the manager change request code without writing field 1.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_CHANGE_CTID_TRADER_ACC_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"traderId", IsRequired = true)]
    public long TraderId { get; set; }

    private string __pbn__BrokerName;
    [global::ProtoBuf.ProtoMember(3, Name=@"brokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string BrokerName
    {
      // Example: unset, this reads "" and ShouldSerializeBrokerName is false; assigning "" makes
      // the flag true and writes the field, and assigning null goes back to unset.
      get => __pbn__BrokerName ?? "";
      set => __pbn__BrokerName = value;
    }
    public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
    public void ResetBrokerName() => __pbn__BrokerName = null;

    /// <summary>
    /// The flag lets the log record whether a broker name was given at all, since unset also reads
    /// as "".
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder
      .Property(BrokerName, ShouldSerializeBrokerName(), "BrokerName")
      .Property(TraderId, "TraderId");

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }

}
