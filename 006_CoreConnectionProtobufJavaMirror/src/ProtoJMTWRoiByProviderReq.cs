/*
 * Defines the protobuf-net request for time-weighted ROI across several strategy providers. The
 * ids travel as a repeated long in field 2 and the range as FromTimestamp, which is required, and
 * an optional ToTimestamp. Unlike the other lists in these messages, StrategyProviderId is a
 * settable array with no initializer.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMTWRoiByProviderReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// A null value means unset: the getter returns this request's type and field 1 is not
        /// written.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_TW_ROI_BY_PROVIDER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_TW_ROI_BY_PROVIDER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;


        /// <summary>
        /// Null until assigned or decoded, so code reading it must check for null; Log passes
        /// ListPropertyOptions.UseEmptyList for this list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"strategyProviderId")]
        public long[] StrategyProviderId { get; set; }


        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        /// <summary>
        /// No DefaultValue attribute here: an unset value reads as 0 and is not written, while an
        /// explicit 0 is written because ShouldSerializeToTimestamp tests for null.
        /// </summary>
        private long? __pbn__ToTimestamp;
        [global::ProtoBuf.ProtoMember(4, Name = @"toTimestamp")]
        public long ToTimestamp
        {
            get { return __pbn__ToTimestamp ?? 0; }
            set { __pbn__ToTimestamp = value; }
        }
        public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
        public void ResetToTimestamp() => __pbn__ToTimestamp = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Logs both timestamps with Property rather than TimestampProperty, and passes the set
        /// flag for ToTimestamp so an unset 0 can be told apart.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(FromTimestamp, "FromTimestamp")
                .Property(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp")
                .ListProperty(StrategyProviderId, "StrategyProviderId", ListPropertyOptions.UseEmptyList);
        }
    }
}
