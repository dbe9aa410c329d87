/*
 * Request for a balance report for a named broker over an optional time window. BrokerName is
 * required. The two timestamps use nullable backing fields, so an absent bound can be told apart
 * from an explicit zero. Their ShouldSerialize and Reset pairs decide whether protobuf-net writes
 * each field, and Log forwards those presence flags along with the values.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHManagerCollBalanceReportReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_COLL_BALANCE_REPORT_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_COLL_BALANCE_REPORT_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName{ get; set; }
        /// <summary>
        /// An unset value reads as 0 and is not written. Setting 0 explicitly makes
        /// ShouldSerializeFromTimestamp true, and field 3 is sent.
        /// </summary>
        [ProtoMember(3, Name = "fromTimestamp")]
        public long FromTimestamp
        {
            get => __pbn__FromTimestamp.GetValueOrDefault();
            set => __pbn__FromTimestamp = value;
        }
        public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
        public void ResetFromTimestamp() => __pbn__FromTimestamp = null;
        private long? __pbn__FromTimestamp;

        /// <summary>
        /// Uses the same presence pattern as FromTimestamp, on field 4.
        /// </summary>
        [ProtoMember(4, Name = "toTimestamp")]
        public long ToTimestamp
        {
            get => __pbn__ToTimestamp.GetValueOrDefault();
            set => __pbn__ToTimestamp = value;
        }
        public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
        public void ResetToTimestamp() => __pbn__ToTimestamp = null;
        private long? __pbn__ToTimestamp;
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// The presence flags are passed because the getters alone return 0 both for an absent
        /// bound and for an explicit zero.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(BrokerName, nameof(BrokerName))
                .Property(FromTimestamp, ShouldSerializeFromTimestamp(), nameof(FromTimestamp))
                .Property(ToTimestamp, ShouldSerializeToTimestamp(), nameof(ToTimestamp));
        }
    }
}
