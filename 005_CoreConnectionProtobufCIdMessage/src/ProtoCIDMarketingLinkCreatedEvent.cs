/*
 * An event carrying a full ProtoCIDMarketingLink as required field 2, plus an obsolete optional
 * string PlantId.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDMarketingLinkCreatedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private ProtoBuf.IExtension __pbn__extensionData;

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_CREATED_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
        // If field 1 was not sent, the getter still reports this event's payload type constant.
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_CREATED_EVENT;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType()
    {
        return __pbn__PayloadType != null;
    }

    public void ResetPayloadType()
    {
        __pbn__PayloadType = null;
    }

    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Link is a nested message, encoded under tag 2 as a length-delimited submessage.
    /// </summary>
    [ProtoMember(2, Name = "link", IsRequired = true)]
    public ProtoCIDMarketingLink Link { get; set; }

    /// <summary>
    /// [Obsolete] only makes the compiler warn where the property is used. The field is still
    /// serialized as tag 3 when set and is still logged.
    /// </summary>
    [Obsolete] [ProtoMember(3, Name = "plantId")] [DefaultValue("")]
    public string PlantId
    {
        get { return __pbn__PlantId ?? ""; }
        set { __pbn__PlantId = value; }
    }

    public bool ShouldSerializePlantId()
    {
        return __pbn__PlantId != null;
    }

    public void ResetPlantId()
    {
        __pbn__PlantId = null;
    }

    private string __pbn__PlantId;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// PlantId is logged together with its presence flag, so an unset value is passed as such
    /// rather than only as "".
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(Link, nameof(Link))
            .Property(PlantId, ShouldSerializePlantId(), nameof(PlantId));
    }
}
