/*
 * Defines the protobuf-net request for the statistics of one strategy provider. It is keyed by a
 * required long id in field 2, with optional fromDate and toDate bounds in fields 3 and 4.
 * Optional values live in nullable backing fields: the getters turn null into 0 (or into the
 * request's own payload type), ShouldSerializeX reports whether a value was assigned, and ResetX
 * clears it again. protobuf-net consults those ShouldSerializeX methods, so only assigned optional
 * fields reach the wire. Log sends the dates through plain Property calls together with their set
 * flags.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror;
using Core.Connection.Protobuf.JavaMirror.Messages;
using ProtoBuf;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public class ProtoJMStrategyProviderStatisticsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Stays null on a new instance. Readers therefore see the fallback
        /// JM_STRATEGY_PROVIDER_STATISTICS_REQ, and field 1 is not emitted until something assigns
        /// it.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_STRATEGY_PROVIDER_STATISTICS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_STRATEGY_PROVIDER_STATISTICS_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write this id on every serialization, even when it is 0.
        /// TwosComplement selects plain varint rather than zigzag encoding.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"strategyProviderId", DataFormat = DataFormat.TwosComplement)]
        public long StrategyProviderId { get; set; }

        private long? __pbn__FromDate;
        [ProtoMember(3, IsRequired = false, Name = @"fromDate", DataFormat = DataFormat.TwosComplement)]
        public long FromDate
        {
            get => __pbn__FromDate ?? default;
            set => __pbn__FromDate = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializeFromDate() => __pbn__FromDate != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetFromDate() => __pbn__FromDate = null;

        /// <summary>
        /// Example: after ToDate = 5 and then ResetToDate(), ToDate reads 0 and
        /// ShouldSerializeToDate is false, so field 4 is dropped again.
        /// </summary>
        private long? __pbn__ToDate;
        [ProtoMember(4, IsRequired = false, Name = @"toDate", DataFormat = DataFormat.TwosComplement)]
        public long ToDate
        {
            get => __pbn__ToDate ?? default;
            set => __pbn__ToDate = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializeToDate() => __pbn__ToDate != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetToDate() => __pbn__ToDate = null;

        /// <summary>
        /// The id is logged without a flag because it is required and always has a value.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(FromDate, ShouldSerializeFromDate())
                .Property(StrategyProviderId)
                .Property(ToDate, ShouldSerializeToDate());
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
