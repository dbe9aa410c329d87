/*
 * Defines the protobuf-net request that asks for a strategy provider's monthly ROI over a time
 * range. The provider id and FromTimestamp are required. PayloadType and ToTimestamp each keep a
 * nullable backing field: the getter falls back to a default when nothing was set. The matching
 * ShouldSerialize method reports whether the field is written, and the Reset method clears it back
 * to unset.
 */
using System;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;
#pragma warning disable CS0108, CS1591

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMGetStrategyProviderMonthlyRoiReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds fields the contract doesn't declare; Extensible.GetExtensionObject creates it on
        /// demand when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// A null value means payloadType is unset: the getter returns this request's own type and
        /// ShouldSerializePayloadType stops field 1 from being written.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_MONTHLY_ROI_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_MONTHLY_ROI_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write field 2 even when it holds 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        /// <summary>
        /// Null until a value is set or decoded; ShouldSerializeToTimestamp tests this field, not
        /// the value, so explicitly setting 7258118400000 still writes field 4.
        /// </summary>
        private global::System.Int64? __pbn__ToTimestamp;
        [global::ProtoBuf.ProtoMember(4, Name = @"toTimestamp")]
        [global::System.ComponentModel.DefaultValue(7258118400000L)]
        public long ToTimestamp
        {
            get { return __pbn__ToTimestamp ?? 7258118400000L; }
            set { __pbn__ToTimestamp = value; }
        }
        public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
        public void ResetToTimestamp() => __pbn__ToTimestamp = null;

        /// <summary>
        /// The ShouldSerializeToTimestamp flag lets the builder tell a set ToTimestamp from the
        /// fallback; FromTimestamp is required and passes no flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .TimestampProperty(FromTimestamp, "FromTimestamp")
                .Property(StrategyProviderId, "StrategyProviderId")
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp");
        }

        /// <summary>
        /// Exposes the enum as a uint, so an unset payload type yields the request's default type.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
