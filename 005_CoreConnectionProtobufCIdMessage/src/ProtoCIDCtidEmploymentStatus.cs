/*
 * Employment status answers; 0 is not specified and 1 to 5 name the statuses.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidEmploymentStatus
    {
        EMPLOYMENT_NOT_SPECIFIED = 0,
        EMPLOYMENT_EMPLOYED = 1,
        EMPLOYMENT_SELF_EMPLOYED = 2,
        EMPLOYMENT_RETIRED = 3,
        EMPLOYMENT_UNEMPLOYED = 4,
        EMPLOYMENT_STUDENT = 5
    }
}
