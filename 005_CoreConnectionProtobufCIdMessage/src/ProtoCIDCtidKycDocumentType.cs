/*
 * Kinds of KYC document, serialized as 1 to 4; none has 0, so default(T) names no member.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycDocumentType
    {
        DOCUMENT_TYPE_ID = 1,
        DOCUMENT_TYPE_ADDRESS = 2,
        DOCUMENT_TYPE_OTHER = 3,
        DOCUMENT_TYPE_CARD = 4
    }
}
