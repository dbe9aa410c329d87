/*
 * Carries a per-symbol exposure summary as a protobuf-net message in which every declared member
 * is required. All seven are therefore always written, and Log reports each one without presence
 * flags.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoExposureSymbolRecord : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"bookType")]
        public ProtoBookType BookType { get; set; } = ProtoBookType.BOOK_A;

        [ProtoMember(3, IsRequired = true, Name = @"positionCount")]
        public int PositionCount { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"buyVolume")]
        public long BuyVolume { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"sellVolume")]
        public long SellVolume { get; set; }

        /// <summary>
        /// The VWAP fields are doubles while the volumes are longs; nothing in this class derives
        /// one from the other, so callers keep them consistent.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"buyVwap")]
        public double BuyVwap { get; set; }

        [ProtoMember(7, IsRequired = true, Name = @"sellVwap")]
        public double SellVwap { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(BookType, "BookType")
                .Property(BuyVolume, "BuyVolume")
                .Property(BuyVwap, "BuyVwap")
                .Property(PositionCount, "PositionCount")
                .Property(SellVolume, "SellVolume")
                .Property(SellVwap, "SellVwap")
                .Property(SymbolId, "SymbolId");
        }
    }
}
