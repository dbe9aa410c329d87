/*
 * KYC document review states; 0, the default, is pending, then approved, expired and
 * insignificant.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDKycDocumentStatus
    {
        KYC_DOCUMENT_STATUS_PENDING = 0,
        KYC_DOCUMENT_STATUS_APPROVED = 1,
        KYC_DOCUMENT_STATUS_EXPIRED = 2,
        KYC_DOCUMENT_STATUS_INSIGNIFICANT = 3
    }
}
