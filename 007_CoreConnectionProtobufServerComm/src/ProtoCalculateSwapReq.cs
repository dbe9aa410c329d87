/*
 * Defines a protobuf-net request message with two optional fields: a trigger timestamp and an
 * adjust-time flag. Each optional field keeps a nullable backing field behind a non-nullable
 * property, so an unset value differs from one set to its default. The ShouldSerialize methods
 * report whether a field is set, to the serializer and to Log. The Reset methods clear a field
 * back to unset.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCalculateSwapReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_SWAP_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Null means the field was never set or received, yet the getter still returns this
            // message's own code, so a fresh instance already reports its kind.
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_SWAP_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private long? __pbn__TriggerTimestamp;
        [global::ProtoBuf.ProtoMember(2, Name = @"triggerTimestamp")]
        public long TriggerTimestamp
        {
            get { return __pbn__TriggerTimestamp ?? default; }
            set { __pbn__TriggerTimestamp = value; }
        }
        public bool ShouldSerializeTriggerTimestamp() => __pbn__TriggerTimestamp != null;
        public void ResetTriggerTimestamp() => __pbn__TriggerTimestamp = null;

        private bool? __pbn__AdjustTime;
        [global::ProtoBuf.ProtoMember(3, Name = @"adjustTime")]
        public bool AdjustTime
        {
            get { return __pbn__AdjustTime ?? default; }
            set { __pbn__AdjustTime = value; }
        }
        public bool ShouldSerializeAdjustTime() => __pbn__AdjustTime != null;
        public void ResetAdjustTime() => __pbn__AdjustTime = null;

        /// <summary>
        /// Each value is passed with its presence flag, so the log can tell an unset
        /// TriggerTimestamp from an explicit 0. The timestamp goes through TimestampProperty
        /// instead of Property.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AdjustTime, ShouldSerializeAdjustTime(), nameof(AdjustTime))
                .TimestampProperty(TriggerTimestamp, ShouldSerializeTriggerTimestamp(), nameof(TriggerTimestamp));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
