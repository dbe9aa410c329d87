/*
 * Reports expected buy and sell margin as a protobuf-net message, with an optional volume and
 * stake alongside the two required margin figures. Volume and Stake store their presence in
 * nullable fields declared further down. ShouldSerializeVolume and ShouldSerializeStake report
 * whether each was set, and Log passes those flags with the values.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoExpectedMargin : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"volume")]
        public long Volume
        {
            // An unset Volume reads 0. For example, a message that carries only BuyMargin and
            // SellMargin gives Volume 0 and ShouldSerializeVolume false.
            get => __pbn__Volume ?? default;
            set => __pbn__Volume = value;
        }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;

        /// <summary>
        /// Required, so it is written even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = @"buyMargin", IsRequired = true)]
        public long BuyMargin { get; set; }

        [ProtoMember(3, Name = @"sellMargin", IsRequired = true)]
        public long SellMargin { get; set; }

        [ProtoMember(4, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? default;
            set => __pbn__Stake = value;
        }
        
        public bool ShouldSerializeStake() => __pbn__Stake != null;

        public void ResetStake() => __pbn__Stake = null;

        private long? __pbn__Volume;

        private long? __pbn__Stake;

        /// <summary>
        /// Logs all the properties.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Volume, this.ShouldSerializeVolume(), nameof(Volume))
                .Property(Stake, this.ShouldSerializeStake(), nameof(Stake))
                .Property(BuyMargin, nameof(BuyMargin))
                .Property(SellMargin, nameof(SellMargin));
        }
    }
}
