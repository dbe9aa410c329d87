/*
 * Defines the protobuf-net request that sets the hidden flag for a trader account id. Both data
 * fields are required, so IsHidden is written even when false. PayloadType reads as the request
 * code unless assigned, and is only written once set. Log reports the account id and flag, and
 * IHasPayloadType gives the payload type as a uint.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDHideCtidTraderAccountReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// The library creates the extension store through this ref when needed, keeping unknown fields
    /// for re-serialization.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_HIDE_CTID_TRADER_ACCOUNT_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // The request code is returned while the backing field is null; ResetPayloadType restores
      // that state.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_HIDE_CTID_TRADER_ACCOUNT_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"ctidTraderAccountId", IsRequired = true)]
    public long CtidTraderAccountId { get; set; }

    /// <summary>
    /// Because the field is required, false is sent explicitly instead of being left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"isHidden", IsRequired = true)]
    public bool IsHidden { get; set; }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    public void Log(IProtoLogBuilder protoLogger) => protoLogger
      .Property(CtidTraderAccountId, "CtidTraderAccountId")
      .Property(IsHidden, "IsHidden");
  }

}
