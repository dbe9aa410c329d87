/*
 * Answers to the relevant education question; 0 is not specified and 1 to 4 are options named only
 * by number.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycRelevantEducationQuestion
    {
        RELEVANT_EDUCATION_QUESTION_NOT_SPECIFIED = 0,
        RELEVANT_EDUCATION_QUESTION_VALUE_1 = 1,
        RELEVANT_EDUCATION_QUESTION_VALUE_2 = 2,
        RELEVANT_EDUCATION_QUESTION_VALUE_3 = 3,
        RELEVANT_EDUCATION_QUESTION_VALUE_4 = 4
    }
}
