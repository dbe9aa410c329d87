using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDLogRecordType
    {
        /// <summary>
        /// Log record direction: request as 1, response as 2; none has 0.
        /// </summary>
        REQUEST = 1,
        RESPONSE = 2
    }
}
