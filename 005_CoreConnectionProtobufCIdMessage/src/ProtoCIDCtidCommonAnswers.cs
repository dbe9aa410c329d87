/*
 * A yes or no answer, with 0 for not specified.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidCommonAnswers
    {
        COMMON_ANSWERS_NOT_SPECIFIED = 0,
        COMMON_ANSWERS_YES = 1,
        COMMON_ANSWERS_NO = 2
    }
}
