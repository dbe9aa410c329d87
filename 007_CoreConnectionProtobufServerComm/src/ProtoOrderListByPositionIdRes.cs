/*
 * Defines a protobuf-net response message with a repeated order list and a required continuation
 * flag. It has the same layout as the deal list response but holds ProtoOrder items.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoOrderListByPositionIdRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ORDER_LIST_BY_POSITION_ID_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_LIST_BY_POSITION_ID_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        /// <summary>
        /// Field number 3 even though it is declared first, because numbers, not declaration order,
        /// identify fields on the wire.
        /// </summary>
        [ProtoMember(3, Name = "hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        [ProtoMember(2, Name = "order")]
        public List<ProtoOrder> Order { get; } = new List<ProtoOrder>();

        public void Log(IProtoLogBuilder builder)
        {
            // HasMore is logged before the list, the reverse of the deal list response.
            // ListProperty gets no NoEmpty option.
            builder
                .Property(HasMore)
                .ListProperty(Order);
        }

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }
    }
}
