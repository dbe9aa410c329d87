/*
 * Defines the protobuf-net request for the statistics of one strategy provider id, optionally
 * bounded by fromDate and toDate. Each optional field pairs a nullable backing value with
 * ShouldSerializeX and ResetX, so a field is written only when a caller has set it, and "not set"
 * stays distinct from 0. The payload type follows the same pattern and falls back to the request's
 * own type. Log reports the id and both dates through the timestamp form, passing along whether
 * each date was set.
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
    public class ProtoJMProviderStatisticsReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null until assigned. The getter then falls back to JM_PROVIDER_STATISTICS_REQ and field
        /// 1 is left out of the output, so a receiver that reads nothing for field 1 gets the same
        /// value back.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_PROVIDER_STATISTICS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_PROVIDER_STATISTICS_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"strategyProviderId", DataFormat = DataFormat.TwosComplement)]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// Example: a new request returns 0 from FromDate, and ShouldSerializeFromDate is false.
        /// After FromDate = 0 it still returns 0, but the flag turns true and field 3 is written as
        /// 0.
        /// </summary>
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

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// The set flag is passed beside each date because the getter alone returns 0 both for an
        /// unset date and for an explicit zero date.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(StrategyProviderId)
                .TimestampProperty(FromDate, ShouldSerializeFromDate())
                .TimestampProperty(ToDate, ShouldSerializeToDate());
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
