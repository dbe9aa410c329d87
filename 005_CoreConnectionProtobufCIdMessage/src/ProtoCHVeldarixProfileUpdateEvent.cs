/*
 * Defines a protobuf-net event for a profile update, carrying a user id and two text fields. The
 * payload type defaults to CH_VELDARIX_PROFILE_UPDATE_EVENT. Each field sits in a nullable backing
 * slot, so protobuf-net writes it only once it has been assigned. Getters return 0 or "" while a
 * field is unset. Logging passes each field's presence flag along with its value.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;
[ProtoContract]
public class ProtoCHVeldarixProfileUpdateEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    private IExtension __pbn__extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_VELDARIX_PROFILE_UPDATE_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
        get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_VELDARIX_PROFILE_UPDATE_EVENT; }
        set { __pbn__PayloadType = value; }
    }
    private ProtoCHPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, Name = "userId")]
    public long UserId
    {
        // An unset id reads as 0, the same as an explicit 0; only ShouldSerializeUserId tells the
        // two cases apart.
        get { return __pbn__UserId.GetValueOrDefault(); }
        set { __pbn__UserId = value; }
    }
    private long? __pbn__UserId;
    public bool ShouldSerializeUserId() => __pbn__UserId != null;
    public void ResetUserId() => __pbn__UserId = null;

    [ProtoMember(3, Name = "appropriatenessDecision")]
    [DefaultValue("")]
    public string AppropriatenessDecision
    {
        // Assigning null through the setter returns the field to the unset state, the same as
        // calling ResetAppropriatenessDecision.
        get { return __pbn__AppropriatenessDecision ?? ""; }
        set { __pbn__AppropriatenessDecision = value; }
    }
    private string __pbn__AppropriatenessDecision;
    public bool ShouldSerializeAppropriatenessDecision() => __pbn__AppropriatenessDecision != null;
    public void ResetAppropriatenessDecision() => __pbn__AppropriatenessDecision = null;

    [ProtoMember(4, Name = "scoreStatus")]
    [DefaultValue("")]
    public string ScoreStatus
    {
        // Reads as "" when unset, yet ShouldSerializeScoreStatus is true after an explicit "" is
        // assigned, so that empty string is still written.
        get { return __pbn__ScoreStatus ?? ""; }
        set { __pbn__ScoreStatus = value; }
    }
    private string __pbn__ScoreStatus;
    public bool ShouldSerializeScoreStatus() => __pbn__ScoreStatus != null;
    public void ResetScoreStatus() => __pbn__ScoreStatus = null;

    /// <summary>
    /// The presence flags let the builder tell an unset field from one set to its default.
    /// Properties are logged in this order, not in field-number order.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder
            .Property(AppropriatenessDecision, ShouldSerializeAppropriatenessDecision(), nameof(AppropriatenessDecision))
            .Property(ScoreStatus, ShouldSerializeScoreStatus(), nameof(ScoreStatus))
            .Property(UserId, ShouldSerializeUserId(), nameof(UserId));

    /// <summary>
    /// Exposes the enum tag as its numeric value for dispatch.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
