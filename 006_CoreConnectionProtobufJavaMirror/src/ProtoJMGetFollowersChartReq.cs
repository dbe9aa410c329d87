/*
 * Defines a request that names a strategy provider and a time range, with both ends as long
 * timestamps in fields 3 and 4. All three data fields are required, so each is always written. Log
 * records the id as a plain property and the two range bounds through TimestampProperty.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMGetFollowersChartReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_FOLLOWERS_CHART_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_FOLLOWERS_CHART_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// Required fields have no ShouldSerialize hook, so a bound left unset goes out as 0 rather
        /// than being omitted.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The builder calls are made one by one rather than chained, and the value each call
            // returns is discarded.
            protoLogger.Property(StrategyProviderId, nameof(StrategyProviderId));
            protoLogger.TimestampProperty(FromTimestamp, nameof(FromTimestamp));
            protoLogger.TimestampProperty(ToTimestamp, nameof(ToTimestamp));
        }
    }
}
