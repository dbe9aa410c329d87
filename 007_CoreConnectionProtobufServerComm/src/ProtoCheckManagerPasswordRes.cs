/*
 * Defines a protobuf-net response message that carries an optional manager id and can write it to
 * a log. A nullable backing field records whether the id was set, and ShouldSerializeManagerId
 * exposes this to the serializer and to Log. The payload type defaults to this message's own code.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCheckManagerPasswordRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CHECK_MANAGER_PASSWORD_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHECK_MANAGER_PASSWORD_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// When the id is unset, the getter returns 0, so only ShouldSerializeManagerId tells a
        /// missing id from a real 0.
        /// </summary>
        private long? __pbn__ManagerId;
        [global::ProtoBuf.ProtoMember(2, Name = @"managerId")]
        public long ManagerId
        {
            get { return __pbn__ManagerId ?? default; }
            set { __pbn__ManagerId = value; }
        }
        public bool ShouldSerializeManagerId() => __pbn__ManagerId != null;
        public void ResetManagerId() => __pbn__ManagerId = null;

        public void Log(IProtoLogBuilder builder)
        {
            // The presence flag goes to the builder so an unset id is not logged as 0.
            builder.Property(ManagerId, ShouldSerializeManagerId(), nameof(ManagerId));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
