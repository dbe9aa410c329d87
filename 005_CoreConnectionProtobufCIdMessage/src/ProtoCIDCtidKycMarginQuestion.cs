/*
 * Answers to the margin question: 0 for not specified, then options 1 to 4 by number.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycMarginQuestion
    {
        MARGIN_QUESTION_NOT_SPECIFIED = 0,
        MARGIN_QUESTION_VALUE_1 = 1,
        MARGIN_QUESTION_VALUE_2 = 2,
        MARGIN_QUESTION_VALUE_3 = 3,
        MARGIN_QUESTION_VALUE_4 = 4
    }
}
