/*
 * Response message carrying a ProtoTrader as required field 2 next to its payload type, which
 * reads as PROTO_READY_ACCOUNT_RES until set; Log records only the trader.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoReadyAccountRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_READY_ACCOUNT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // The null-coalescing fallback means reading PayloadType never shows whether it was
            // set; ShouldSerializePayloadType tells that.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_READY_ACCOUNT_RES;
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write field 2 even when it matches a default; Trader
        /// starts as null because the property has no initializer.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "trader", DataFormat = DataFormat.Default)]
        public ProtoTrader Trader { get; set; }
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Trader, nameof(Trader));
        }
    }
}
