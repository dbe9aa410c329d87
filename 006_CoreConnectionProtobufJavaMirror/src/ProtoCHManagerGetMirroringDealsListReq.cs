/*
 * Request for mirroring deals with an optional time window, a limit and a cursor, each backed by a
 * nullable field. protobuf-net checks each field's ShouldSerialize method before writing it, and
 * the matching Reset method clears it back to unset. As a result, only the fields the caller
 * assigned go on the wire. Log passes each value together with its presence flag.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHManagerGetMirroringDealsListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_MIRRORING_DEALS_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_MIRRORING_DEALS_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Example: set FromTimestamp to 0 and leave ToTimestamp alone. Field 2 is written as 0 and
        /// field 3 is omitted, though both getters read 0.
        /// </summary>
        [ProtoMember(2, Name = "fromTimestamp")]
        public long FromTimestamp
        {
            get => __pbn__FromTimestamp.GetValueOrDefault();
            set => __pbn__FromTimestamp = value;
        }
        public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
        public void ResetFromTimestamp() => __pbn__FromTimestamp = null;
        private long? __pbn__FromTimestamp;

        [ProtoMember(3, Name = "toTimestamp")]
        public long ToTimestamp
        {
            get => __pbn__ToTimestamp.GetValueOrDefault();
            set => __pbn__ToTimestamp = value;
        }
        public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
        public void ResetToTimestamp() => __pbn__ToTimestamp = null;
        private long? __pbn__ToTimestamp;

        /// <summary>
        /// An unset Limit reads 0 and is not sent. Assigning Limit = 0 sends an explicit zero as
        /// field 4.
        /// </summary>
        [ProtoMember(4, Name = "limit")]
        public int Limit
        {
            get => __pbn__Limit.GetValueOrDefault();
            set => __pbn__Limit = value;
        }
        public bool ShouldSerializeLimit() => __pbn__Limit != null;
        public void ResetLimit() => __pbn__Limit = null;
        private int? __pbn__Limit;

        /// <summary>
        /// A long, the same type as NextCursor in the deals list response.
        /// </summary>
        [ProtoMember(5, Name = "cursor")]
        public long Cursor
        {
            get => __pbn__Cursor.GetValueOrDefault();
            set => __pbn__Cursor = value;
        }
        public bool ShouldSerializeCursor() => __pbn__Cursor != null;
        public void ResetCursor() => __pbn__Cursor = null;
        private long? __pbn__Cursor;

        public void Log(IProtoLogBuilder builder)
        {
            // Values are logged in alphabetical rather than field order. The two bounds go through
            // TimestampProperty, while Cursor and Limit go through Property.
            builder
                .Property(Cursor, ShouldSerializeCursor(), nameof (Cursor))
                .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), nameof (FromTimestamp))
                .Property(Limit, ShouldSerializeLimit(), nameof (Limit))
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), nameof (ToTimestamp));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
