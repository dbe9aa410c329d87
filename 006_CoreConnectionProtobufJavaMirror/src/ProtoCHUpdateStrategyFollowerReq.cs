/*
 * Protobuf-net request that changes a follower's settings under code
 * CH_UPDATE_STRATEGY_FOLLOWER_REQ. Only StrategyFollowerId is required. Each of the six other
 * fields pairs a nullable backing field with a ShouldSerialize and a Reset method, so a request
 * can carry just the settings being changed. protobuf-net writes a field only when its
 * ShouldSerialize method returns true, and Log reports the same set or unset state for each field.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHUpdateStrategyFollowerReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.CH_UPDATE_STRATEGY_FOLLOWER_REQ)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_UPDATE_STRATEGY_FOLLOWER_REQ;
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

        /// <summary>
        /// Field 2 is written every time because it is required, so a zero id is sent rather than
        /// omitted.
        /// </summary>
        [ProtoMember(2, Name = "strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        [ProtoMember(3, Name = "volumeFactor")]
        public double VolumeFactor
        {
            // An unset value reads as 0.0. For example, setting only VolumeFactor = 1.5 on a fresh
            // request makes ShouldSerializeVolumeFactor true, while the other optional getters
            // still return 0 or false and are not written.
            get => __pbn__VolumeFactor.GetValueOrDefault();
            set => __pbn__VolumeFactor = value;
        }

        public bool ShouldSerializeVolumeFactor()
        {
            return __pbn__VolumeFactor != null;
        }

        public void ResetVolumeFactor()
        {
            __pbn__VolumeFactor = null;
        }

        /// <summary>
        /// Marked Obsolete, yet it is still serialized as field 4 and still appears in Log, so
        /// assigning it keeps it on the wire.
        /// </summary>
        [Obsolete]
        [ProtoMember(4, Name = "reverseMirror")]
        public bool ReverseMirror
        {
            get => __pbn__ReverseMirror.GetValueOrDefault();
            set => __pbn__ReverseMirror = value;
        }

        public bool ShouldSerializeReverseMirror()
        {
            return __pbn__ReverseMirror != null;
        }

        public void ResetReverseMirror()
        {
            __pbn__ReverseMirror = null;
        }

        [ProtoMember(5, Name = "sessionSlRiskLevel")]
        public double SessionSlRiskLevel
        {
            // Reads zero when unset; use ShouldSerializeSessionSlRiskLevel, not the value, to tell
            // an explicit 0.0 from a missing field.
            get => __pbn__SessionSlRiskLevel.GetValueOrDefault();
            set => __pbn__SessionSlRiskLevel = value;
        }

        public bool ShouldSerializeSessionSlRiskLevel()
        {
            return __pbn__SessionSlRiskLevel != null;
        }

        public void ResetSessionSlRiskLevel()
        {
            __pbn__SessionSlRiskLevel = null;
        }

        [ProtoMember(6, Name = "forceRelativeSlInPips")]
        public int ForceRelativeSlInPips
        {
            // These are Int32 values whose unset state reads 0. Setting 0 explicitly still sends
            // field 6, because only a null backing field skips it; the same holds for field 7
            // below.
            get => __pbn__ForceRelativeSlInPips.GetValueOrDefault();
            set => __pbn__ForceRelativeSlInPips = value;
        }

        public bool ShouldSerializeForceRelativeSlInPips()
        {
            return __pbn__ForceRelativeSlInPips != null;
        }

        public void ResetForceRelativeSlInPips()
        {
            __pbn__ForceRelativeSlInPips = null;
        }

        [ProtoMember(7, Name = "forceRelativeTpInPips")]
        public int ForceRelativeTpInPips
        {
            get => __pbn__ForceRelativeTpInPips.GetValueOrDefault();
            set => __pbn__ForceRelativeTpInPips = value;
        }

        public bool ShouldSerializeForceRelativeTpInPips()
        {
            return __pbn__ForceRelativeTpInPips != null;
        }

        public void ResetForceRelativeTpInPips()
        {
            __pbn__ForceRelativeTpInPips = null;
        }

        [ProtoMember(8, Name = "forceMirroringMinVolume")]
        public bool ForceMirroringMinVolume
        {
            // Reads false when unset, like the other bool flag in this class; its ShouldSerialize
            // method is the only way to see whether it was set.
            get => __pbn__ForceMirroringMinVolume.GetValueOrDefault();
            set => __pbn__ForceMirroringMinVolume = value;
        }

        public bool ShouldSerializeForceMirroringMinVolume()
        {
            return __pbn__ForceMirroringMinVolume != null;
        }

        public void ResetForceMirroringMinVolume()
        {
            __pbn__ForceMirroringMinVolume = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // Logs each optional property with its set flag, in an order unrelated to field
            // numbers. StrategyFollowerId is logged without a flag because it is always present.
            builder.Property(ForceMirroringMinVolume, ShouldSerializeForceMirroringMinVolume(), nameof(ForceMirroringMinVolume))
                .Property(ForceRelativeSlInPips, ShouldSerializeForceRelativeSlInPips(), nameof(ForceRelativeSlInPips)).Property(ForceRelativeTpInPips, ShouldSerializeForceRelativeTpInPips(), nameof(ForceRelativeTpInPips))
                .Property(ReverseMirror, ShouldSerializeReverseMirror(), nameof(ReverseMirror)).Property(SessionSlRiskLevel, ShouldSerializeSessionSlRiskLevel(), nameof(SessionSlRiskLevel))
                .Property(StrategyFollowerId, nameof(StrategyFollowerId)).Property(VolumeFactor, ShouldSerializeVolumeFactor(), nameof(VolumeFactor));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Each nullable field below is the only record of whether its property was set, since the
        /// public getters hide null behind defaults.
        /// </summary>
        private double? __pbn__VolumeFactor;

        private bool? __pbn__ReverseMirror;

        private double? __pbn__SessionSlRiskLevel;

        private int? __pbn__ForceRelativeSlInPips;

        private int? __pbn__ForceRelativeTpInPips;

        private bool? __pbn__ForceMirroringMinVolume;
    }
}
