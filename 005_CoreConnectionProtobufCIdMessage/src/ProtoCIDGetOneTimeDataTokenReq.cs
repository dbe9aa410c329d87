/*
 * Defines the protobuf-net request for a one-time data token, with a single optional trader login.
 * TraderLogin and PayloadType use nullable backing fields, so each getter returns a default when
 * unset and ShouldSerialize tells whether a value was assigned. Log reports the login along with
 * that flag, and IHasPayloadType exposes the payload type as a uint.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDGetOneTimeDataTokenReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// The extension store is created through this ref only when requested, and it keeps unknown
    /// fields for round trips.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_ONETIME_DATATOKEN_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // Assigning another value overrides the request code; ResetPayloadType returns to it.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_ONETIME_DATATOKEN_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    private long? __pbn__TraderLogin;
    [global::ProtoBuf.ProtoMember(2, Name=@"traderLogin")]
    public long TraderLogin
    {
      // Example: on a new instance this reads 0 and ShouldSerializeTraderLogin is false; after
      // TraderLogin = 0 it still reads 0, but the flag is true, so the 0 is written.
      get => __pbn__TraderLogin ?? default;
      set => __pbn__TraderLogin = value;
    }
    public bool ShouldSerializeTraderLogin() => __pbn__TraderLogin != null;
    public void ResetTraderLogin() => __pbn__TraderLogin = null;

    /// <summary>
    /// The set flag goes with the value because 0 alone cannot show whether a login was given.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder
      .Property(TraderLogin, ShouldSerializeTraderLogin(), "TraderLogin");

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }

}
