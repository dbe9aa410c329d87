/*
 * A protobuf-net response for a single order that holds a required snapshot plus optional lists of
 * deals and actions. Through IResponseContainer<ProtoOrder>, GetResponse hands out only the
 * snapshot, so code reading it through that interface does not see Deal or Action. Log writes both
 * lists as JSON before the snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoOrderDetailsRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IResponseContainer<ProtoOrder>
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_ORDER_DETAILS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // An unset field reads as PROTO_ORDER_DETAILS_RES.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_DETAILS_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// A required field with no initializer: a message built without assigning it has a null
        /// OrderSnapshot, and GetResponse then returns null.
        /// </summary>
        [ProtoMember(2, Name = "orderSnapshot", IsRequired = true)]
        public ProtoOrder OrderSnapshot { get; set; }

        /// <summary>
        /// Deal and Action are created with the object and have no setter, so they stay non-null.
        /// Decoding appends to them.
        /// </summary>
        [ProtoMember(3, Name = "deal", IsRequired = false)]
        public List<ProtoDeal> Deal { get; } = new List<ProtoDeal>();

        [ProtoMember(4, Name = "action", IsRequired = false)]
        public List<ProtoOrderAction> Action { get; } = new List<ProtoOrderAction>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Each call is chained on the builder's return value. Action and Deal are logged with
            // ListPropertyOptions.Json, and the snapshot is logged last.
            protoLogger.ListProperty(Action, nameof(Action), ListPropertyOptions.Json)
                .ListProperty(Deal, nameof(Deal), ListPropertyOptions.Json)
                .Property(OrderSnapshot, nameof(OrderSnapshot));
        }

        /// <summary>
        /// Returns the snapshot reference itself; the two lists are not part of the result.
        /// </summary>
        public ProtoOrder GetResponse() => OrderSnapshot;
    }
}
