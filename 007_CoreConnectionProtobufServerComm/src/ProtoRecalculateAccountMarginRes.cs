/*
 * A protobuf-net response whose only member is its payload type,
 * PROTO_RECALCULATE_ACCOUNT_MARGIN_RES. It carries no other data and implements no logging
 * interface.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoRecalculateAccountMarginRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_RECALCULATE_ACCOUNT_MARGIN_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_RECALCULATE_ACCOUNT_MARGIN_RES when unset, so the uint cast
            // below always has a value.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_RECALCULATE_ACCOUNT_MARGIN_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Stays false until something assigns PayloadType, and in that case field 1 is not
        /// written.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
