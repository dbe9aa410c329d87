/*
 * KYC review states from draft (0, the default) through submitted, validated, rejected or revision
 * required.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKYCStatus
    {
        KYC_STATUS_DRAFT = 0,
        KYC_STATUS_SUBMITTED = 1,
        KYC_STATUS_VALIDATED = 2,
        KYC_STATUS_REJECTED = 3,
        KYC_STATUS_REVISION_REQUIRED = 4
    }
}
