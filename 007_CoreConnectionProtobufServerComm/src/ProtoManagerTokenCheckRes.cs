/*
 * Protobuf-net response message whose optional field 2 holds a ProtoManager object marked
 * Obsolete; Log passes that object to the builder as a property.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoManagerTokenCheckRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_TOKEN_CHECK_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_TOKEN_CHECK_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Not IsRequired, so protobuf-net writes field 2 only when Manager is non-null, and a
        /// response without it deserialises with Manager left null.
        /// </summary>
        [ProtoMember(2, Name = @"manager")]
        [Obsolete]
        public ProtoManager Manager { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // Manager can be null here because field 2 is optional, so the builder's Property must
            // accept a null object.
            builder
                .Property(Manager, nameof(Manager));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
