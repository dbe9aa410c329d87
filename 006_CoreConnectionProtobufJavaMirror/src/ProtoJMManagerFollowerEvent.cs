/*
 * Defines a protobuf-net event message carrying a follower update action and a follower object.
 * The payload type defaults to the manager-follower event constant, and unknown fields are kept in
 * the extension object.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages;

[ProtoContract]
public class ProtoJMManagerFollowerEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = @"payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_MANAGER_FOLLOWER_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_FOLLOWER_EVENT;
        set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// IsRequired makes protobuf-net write the field even at its default; if it is never assigned,
    /// Action is CREATE_STRATEGY_FOLLOWER.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"action")]
    public ProtoCHStrategyFollowerUpdateAction Action { get; set; } = ProtoCHStrategyFollowerUpdateAction.CREATE_STRATEGY_FOLLOWER;

    [ProtoMember(3, IsRequired = true, Name = @"lightFollower")]
    public ProtoJMFollower LightFollower { get; set; }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
        // Uses the Property overload without a presence flag, since neither field has a tracked
        // unset state.
        protoLogger.Property(Action, "Action")
                   .Property(LightFollower, "LightFollower");
    }
}
