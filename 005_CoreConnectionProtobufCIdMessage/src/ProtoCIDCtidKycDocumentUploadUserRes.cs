/*
 * Defines the protobuf-net response to a user document upload. Its only field is the payload type,
 * which defaults to CID_CTID_KYC_DOCUMENT_UPLOAD_USER_RES and is written only when assigned. It
 * has no Log method because it does not implement ILoggableProtoObject.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidKycDocumentUploadUserRes : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_KYC_DOCUMENT_UPLOAD_USER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // An unset value reads as the response type without being serialized.
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_KYC_DOCUMENT_UPLOAD_USER_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
