/*
 * Defines the protobuf-net response to the manager change-user-region request, with no data field
 * besides its payload type. The payload type reads as the response code unless assigned, and
 * IHasPayloadType exposes it as a uint. It has no Log method.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDManagerChangeUserRegionRes : global::ProtoBuf.IExtensible, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Through this ref the library lazily creates a store for unknown fields so they survive a
    /// round trip.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_CHANGE_USER_REGION_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // When field 1 is absent, the response code is returned, so a decoded message still
      // identifies itself.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_CHANGE_USER_REGION_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;


    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }

}
