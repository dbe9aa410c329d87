/*
 * Education levels; 0 is not specified, and BACHELOR (7) and MASTER (8) come after
 * NONE_OF_THE_ABOVE (6), so the numbers do not run in order of degree.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidLevelOfEducation
    {
        EDUCATION_NOT_SPECIFIED = 0,
        EDUCATION_SECONDARY = 1,
        EDUCATION_HIGH_SCHOOL = 2,
        EDUCATION_UNDERGRADUATE_DEGREE = 3,
        EDUCATION_POSTGRADUATE_DEGREE = 4,
        EDUCATION_DOCTOR_DEGREE = 5,
        EDUCATION_NONE_OF_THE_ABOVE = 6,
        EDUCATION_BACHELOR_DEGREE = 7,
        EDUCATION_MASTER_DEGREE = 8
    }
}
