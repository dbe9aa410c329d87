/*
 * Defines a protobuf-net request message that carries one required boolean next to a payload type
 * with a default. Log reports only that boolean.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoChangeSendOwnStatementReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_SEND_OWN_STATEMENT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_SEND_OWN_STATEMENT_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        /// <summary>
        /// IsRequired puts the field on the wire even when it is false, so an explicit false is
        /// sent rather than an absent field.
        /// </summary>
        [ProtoMember(2, Name = "sendOwnStatement", IsRequired = true)]
        public bool SendOwnStatement { get; set; }

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only SendOwnStatement is logged. No presence flag is passed because the property has
            // no nullable backing field.
            protoLogger.Property(SendOwnStatement);
        }
    }
}
