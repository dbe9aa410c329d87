/*
 * Protobuf-net request that carries a required follower id and an optional force-closing flag
 * under code CH_STOP_FOLLOWING_REQ. The optional flag sits in a nullable backing field, so "set to
 * false" and "never set" stay distinct on the wire and in Log.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStopFollowingReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.CH_STOP_FOLLOWING_REQ)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STOP_FOLLOWING_REQ;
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

        [ProtoMember(2, Name = "strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        [ProtoMember(3, Name = "forceClosing")]
        public bool ForceClosing
        {
            // GetValueOrDefault makes an unset flag read as false, while
            // ShouldSerializeForceClosing still reports false, so field 3 isn't written.
            get => __pbn__ForceClosing.GetValueOrDefault();
            set => __pbn__ForceClosing = value;
        }

        public bool ShouldSerializeForceClosing()
        {
            return __pbn__ForceClosing != null;
        }

        /// <summary>
        /// After this call the flag reads false again, is dropped from serialization and is logged
        /// as unset.
        /// </summary>
        public void ResetForceClosing()
        {
            __pbn__ForceClosing = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // The optional member passes its ShouldSerialize result so the builder knows whether
            // the value was set; the required id is passed without one.
            builder.Property(ForceClosing, ShouldSerializeForceClosing(), nameof(ForceClosing))
                .Property(StrategyFollowerId, nameof(StrategyFollowerId));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;

        private bool? __pbn__ForceClosing;
    }
}
