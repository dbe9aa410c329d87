/*
 * Defines the request contract that looks up a sharing trader by a sharing code. This is the same
 * kind of string field that ProtoJMSharingTraderRes carries. It exposes its payload type through
 * IHasPayloadType for routing and logs only the code.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
// ReSharper disable InconsistentNaming
// ReSharper disable ArrangeAccessorOwnerBody

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetSharingTraderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_SHARING_TRADER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_SHARING_TRADER_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Marked required in the contract, so the serializer treats it as a field every message of
        /// this type carries.
        /// </summary>
        [ProtoMember(2, Name = @"sharingCode", IsRequired = true)]
        public string SharingCode { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // nameof ties the log label to the property name, so renaming the property also
            // renames the log entry.
            builder.Property(SharingCode, nameof(SharingCode));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
