/*
 * A response returning ProtoCIDMarketingLink entries as repeated field 2, alongside the payload
 * type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using static Core.Connection.Protobuf.Common.ListPropertyOptions;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDMarketingLinkListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private ProtoBuf.IExtension __pbn__extensionData;

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_LIST_RES)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_LIST_RES;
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
    /// The list is get-only and created empty, so it is never null. protobuf-net appends each
    /// decoded entry, and an empty list writes nothing, so on the wire an empty result looks the
    /// same as an absent one.
    /// </summary>
    [ProtoMember(2, Name = "link")] public List<ProtoCIDMarketingLink> Link { get; } = new();

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
        // The list is logged with option None; PayloadType is not logged.
        protoLogger.ListProperty(Link, nameof(Link), None);
    }
}
