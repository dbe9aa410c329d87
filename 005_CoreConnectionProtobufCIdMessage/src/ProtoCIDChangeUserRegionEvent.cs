/*
 * Defines the protobuf-net contract for an event that carries a user id, a broker name and an
 * optional region id, tagged with a payload type that defaults to the change-user-region event
 * code. Optional fields keep a nullable backing field with ShouldSerialize and Reset methods, so
 * an unset field reads as its default but is not written. Required fields are always written. The
 * payload type is also exposed as a uint through IHasPayloadType, and Log hands the fields to a
 * log builder.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDChangeUserRegionEvent : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Passing the field by ref lets the library create the extension store on demand; unknown
    /// fields read during deserialization land there and are written back out.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CHANGE_USER_REGION_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
      // While unset this returns the event's own code, so a new instance needs no assignment and
      // the code is not put on the wire.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_CHANGE_USER_REGION_EVENT;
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
      get => __pbn__RegionId ?? default;
      set => __pbn__RegionId = value;
    }
    public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
    public void ResetRegionId() => __pbn__RegionId = null;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// RegionId is passed with its set flag because an unset RegionId also reads as 0.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger
      .Property(UserId, "UserId")
      .Property(BrokerName, "BrokerName")
      .Property(RegionId, ShouldSerializeRegionId(), "RegionId");
  }

}
