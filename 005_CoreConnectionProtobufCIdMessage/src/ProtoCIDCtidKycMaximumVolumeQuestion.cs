/*
 * Answers to the maximum volume question: 0 for not specified, then options 1 to 3.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidKycMaximumVolumeQuestion
    {
        MAXIMUM_VOLUME_QUESTION_NOT_SPECIFIED = 0,
        MAXIMUM_VOLUME_QUESTION_VALUE_1 = 1,
        MAXIMUM_VOLUME_QUESTION_VALUE_2 = 2,
        MAXIMUM_VOLUME_QUESTION_VALUE_3 = 3
    }
}
