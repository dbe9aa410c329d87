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
    /// reader learns the payload type before the body and asks the map which contract to read. A
    /// request's frame ends with its client message id, which the reply's frame carries back.
    /// </summary>
    public class ProtobufMessageSerializer
    {
        private readonly ProtobufTypesMap _typesMap;

        public ProtobufMessageSerializer(ProtobufTypesMap typesMap)
        {
            _typesMap = typesMap;
        }

        public SendBytesMessage Serialize(IHasPayloadType message) => Serialize(message, null);

        /// <summary>Writes the message and, when not null, the client message id after it.</summary>
        public SendBytesMessage Serialize(IHasPayloadType message, string clientMessageId)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.NonGeneric.SerializeWithLengthPrefix(stream, message, PrefixStyle.Base128, checked((int) message.PayloadType));
                if (clientMessageId != null)
                {
                    using (var writer = new BinaryWriter(stream, System.Text.Encoding.UTF8, true))
                    {
                        writer.Write(clientMessageId);
                    }
                }

                return new SendBytesMessage(PooledBuffer.Copy(new System.ReadOnlySpan<byte>(stream.GetBuffer(), 0, (int) stream.Length)));
            }
        }

        /// <summary>
        /// Returns the message, or null when the map knows no contract for the frame's payload type
        /// (the frame is then skipped).
        /// </summary>
        public object Deserialize(ReceivedBytesMessage received) => Deserialize(received, out _);

        /// <summary>As Deserialize; clientMessageId is the id the frame ends with (null: none, as in events).</summary>
        public object Deserialize(ReceivedBytesMessage received, out string clientMessageId)
        {
            var frame = received.Buffer;
            clientMessageId = null;
            using (var stream = new MemoryStream(frame.Bytes, 0, frame.Length, false))
            {
                if (!Serializer.NonGeneric.TryDeserializeWithLengthPrefix(stream, PrefixStyle.Base128,
                    fieldNumber => _typesMap.TryGetProtoTypeFor((uint) fieldNumber), out var message))
                {
                    return null;
                }

                if (stream.Position < stream.Length)
                {
                    using (var reader = new BinaryReader(stream, System.Text.Encoding.UTF8, true))
                    {
                        clientMessageId = reader.ReadString();
                    }
                }

                return message;
            }
        }
    }
}
