/*
 * Describes one depth-of-market quote as a protobuf-net message. Size is required and always
 * written, while Id, Bid, Ask and FractionalSize are optional. Each optional value is held in a
 * nullable field, so its presence can be reported through ShouldSerializeX and cleared with
 * ResetX. Log hands every value to an IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoDepthQuote : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ulong? __pbn__Id;
        private ulong? __pbn__Bid;
        private ulong? __pbn__Ask;
        private uint? __pbn__FractionalSize;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"id")]
        public ulong Id
        {
            // An unset Id reads as 0 and can be told apart from an explicit 0 only through
            // ShouldSerializeId.
            get => __pbn__Id ?? default;
            set => __pbn__Id = value;
        }

        public bool ShouldSerializeId() => __pbn__Id != null;

        public void ResetId() => __pbn__Id = null;

        [ProtoMember(3, IsRequired = true, Name = @"size")]
        public ulong Size { get; set; }

        [ProtoMember(4, Name = @"bid")]
        public ulong Bid
        {
            // Bid and Ask are independent optional fields, so a quote may carry either, both or
            // neither.
            get => __pbn__Bid ?? default;
            set => __pbn__Bid = value;
        }

        public bool ShouldSerializeBid() => __pbn__Bid != null;

        public void ResetBid() => __pbn__Bid = null;

        [ProtoMember(5, Name = @"ask")]
        public ulong Ask
        {
            get => __pbn__Ask ?? default;
            set => __pbn__Ask = value;
        }

        public bool ShouldSerializeAsk() => __pbn__Ask != null;

        public void ResetAsk() => __pbn__Ask = null;

        [ProtoMember(6, Name = @"fractionalSize")]
        public uint FractionalSize
        {
            get => __pbn__FractionalSize ?? default;
            set => __pbn__FractionalSize = value;
        }

        public bool ShouldSerializeFractionalSize() => __pbn__FractionalSize != null;

        public void ResetFractionalSize() => __pbn__FractionalSize = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Id is passed without its presence flag, so an unset Id is logged as 0, unlike Ask,
            // Bid and FractionalSize.
            protoLogger.Property(Ask, ShouldSerializeAsk(), "Ask")
                .Property(Bid, ShouldSerializeBid(), "Bid")
                .Property(FractionalSize, ShouldSerializeFractionalSize(), "FractionalSize")
                .Property(Id, "Id")
                .Property(Size, "Size");
        }
    }
}
