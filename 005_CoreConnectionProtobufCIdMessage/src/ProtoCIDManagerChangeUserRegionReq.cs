/*
 * Defines the protobuf-net request that changes a user's region, carrying a required user id and
 * broker name and an optional region id. PayloadType and RegionId keep nullable backing fields, so
 * each reads a default when unset and is written only after assignment. Log reports all three
 * fields, passing RegionId's set flag, and IHasPayloadType gives the payload type as a uint.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDManagerChangeUserRegionReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Unrecognised fields are stored in the extension object that this ref lets the library create
    /// on demand.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_CHANGE_USER_REGION_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // Unset reads as the manager change-user-region request code.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_CHANGE_USER_REGION_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"userId", IsRequired = true)]
    public long UserId { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"brokerName", IsRequired = true)]
    public string BrokerName { get; set; }

    private long? __pbn__RegionId;
    [global::ProtoBuf.ProtoMember(4, Name=@"regionId")]
    public long RegionId
    {
      // Example: on a new instance RegionId is 0 and ShouldSerializeRegionId is false; after
      // RegionId = 0 the flag is true and field 4 is written as 0.
      get => __pbn__RegionId ?? default;
      set => __pbn__RegionId = value;
    }
    public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
    public void ResetRegionId() => __pbn__RegionId = null;

    /// <summary>
    /// RegionId carries its set flag because 0 is also what an unset region reads as.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder
      .Property(BrokerName, "BrokerName")
      .Property(RegionId, ShouldSerializeRegionId(), "RegionId")
      .Property(UserId, "UserId");

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }

}
