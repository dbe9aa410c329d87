/*
 * Request carrying an optional timestamp and an array of group ids under the
 * MANAGER_CID_LIGHT_CID_REQ tag. The timestamp and the tag use nullable backing with
 * ShouldSerialize/Reset pairs, so they go on the wire only after assignment. Log records the group
 * ids as a list and the timestamp through TimestampProperty, together with its set flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDManagerLightCtidReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Null when unset. ToTimestamp then reads 0 and field 2 is omitted, so only
        /// ShouldSerializeToTimestamp tells an unset value apart from an explicit 0.
        /// </summary>
        private long? __pbn__ToTimestamp;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.MANAGER_CID_LIGHT_CID_REQ)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.MANAGER_CID_LIGHT_CID_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        [ProtoMember(2, Name = "toTimestamp")]
        public long ToTimestamp {
            get => __pbn__ToTimestamp ?? 0L;
            set => __pbn__ToTimestamp = value;
        }

        public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
        public void ResetToTimestamp() => __pbn__ToTimestamp = new long?();

        /// <summary>
        /// Packed encoding writes all ids as one length-delimited field 3 instead of one tag per
        /// id. For example, three ids cost one tag and length plus three varints. This array has no
        /// initializer, so it is null until it is assigned or deserialized.
        /// </summary>
        [ProtoMember(3, Name = "groupId", IsPacked = true)]
        public long[] GroupId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // The set flag goes with the timestamp so the builder can tell an unset ToTimestamp
            // from a real 0.
            builder
                .ListProperty(GroupId, "GroupId")
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp");
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
