/*
 * Defines a protobuf-net response message with a repeated deal list and a required continuation
 * flag. The list is filled in place during deserialization, and Log reports it together with
 * HasMore.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoDealListByPositionIdRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_DEAL_LIST_BY_POSITION_ID_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEAL_LIST_BY_POSITION_ID_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        /// <summary>
        /// HasMore is declared before Deal but numbered 3. The field number, not the declaration
        /// order, identifies it on the wire.
        /// </summary>
        [ProtoMember(3, Name = "hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        [ProtoMember(2, Name = "deal")]
        public List<ProtoDeal> Deal { get; } = new List<ProtoDeal>();

        public void Log(IProtoLogBuilder builder)
        {
            // ListProperty is called here without the NoEmpty option that the margin response
            // passes.
            builder
                .ListProperty(Deal)
                .Property(HasMore);
        }

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }
    }
}
