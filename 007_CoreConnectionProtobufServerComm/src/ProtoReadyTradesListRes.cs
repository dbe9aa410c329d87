/*
 * Response message carrying two repeated fields, ProtoPosition entries as field 2 and ProtoOrder
 * entries as field 3, besides a payload type that reads as PROTO_READY_TRADES_LIST_RES until set;
 * Log passes both lists to the builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoReadyTradesListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_READY_TRADES_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_READY_TRADES_LIST_RES;
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Both lists are logged with ListPropertyOptions.WithNulls, unlike the list logs of
            // the other responses here, which use the default options.
            protoLogger
                .ListProperty(Position, nameof(Position), ListPropertyOptions.WithNulls)
                .ListProperty(PendingOrder, nameof(PendingOrder), ListPropertyOptions.WithNulls);
        }

        /// <summary>
        /// Get-only and created with the object, so Position and PendingOrder are never null;
        /// deserialization adds items to these same lists, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Name = "position", DataFormat = DataFormat.Default)]
        public List<ProtoPosition> Position { get; } = new List<ProtoPosition>();

        [ProtoMember(3, Name = "pendingOrder", DataFormat = DataFormat.Default)]
        public List<ProtoOrder> PendingOrder { get; } = new List<ProtoOrder>();
    }
}
