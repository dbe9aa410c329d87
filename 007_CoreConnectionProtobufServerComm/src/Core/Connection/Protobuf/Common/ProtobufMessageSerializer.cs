using System.IO;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Services;
using ProtoBuf;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// Writes a message into the frame that a SendBytesMessage carries to the connection, and reads
    /// the frame of a ReceivedBytesMessage back into its contract. A frame is the
    /// message as a length-prefixed protobuf field whose field number is the payload type, so the
    /// reader learns the payload type before the body and asks the map which contract to read.
    /// </summary>
    public class ProtobufMessageSerializer
    {
        private readonly ProtobufTypesMap _typesMap;

        public ProtobufMessageSerializer(ProtobufTypesMap typesMap)
        {
            _typesMap = typesMap;
        }

        public SendBytesMessage Serialize(IHasPayloadType message)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.NonGeneric.SerializeWithLengthPrefix(stream, message, PrefixStyle.Base128, checked((int) message.PayloadType));
                return new SendBytesMessage(PooledBuffer.Copy(new System.ReadOnlySpan<byte>(stream.GetBuffer(), 0, (int) stream.Length)));
            }
        }

        /// <summary>
        /// Returns the message, or null when the map knows no contract for the frame's payload type
        /// (the frame is then skipped).
        /// </summary>
        public object Deserialize(ReceivedBytesMessage received)
        {
            var frame = received.Buffer;
            using (var stream = new MemoryStream(frame.Bytes, 0, frame.Length, false))
            {
                return Serializer.NonGeneric.TryDeserializeWithLengthPrefix(stream, PrefixStyle.Base128,
                    fieldNumber => _typesMap.TryGetProtoTypeFor((uint) fieldNumber), out var message)
                    ? message
                    : null;
            }
        }
    }
}
