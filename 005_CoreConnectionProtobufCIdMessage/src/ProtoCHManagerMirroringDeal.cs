/*
 * Carries a mirroring-deal record for protobuf-net: a deal id, a status, a strategy id and a
 * timestamp, all required, with Log passing them to a log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerMirroringDeal : ILoggableProtoObject, IExtensible
    {
        private IExtension _extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        #region Properties

        [ProtoMember(1, Name = "dealId", IsRequired = true)]
        public long DealId { get; set; }

        /// <summary>
        /// Uses the same ProtoCHManagerMirroringAccountType enum as the account and position
        /// records.
        /// </summary>
        [ProtoMember(2, Name = "status", IsRequired = true)]
        public ProtoCHManagerMirroringAccountType Status { get; set; }

        [ProtoMember(3, Name = "strategyId", IsRequired = true)]
        public long StrategyId { get; set; }

        [ProtoMember(4, Name = "timestamp", IsRequired = true)]
        public long Timestamp { get; set; }


        #endregion Properties

        #region ILoggableProtoObject

        public void Log(IProtoLogBuilder builder)
        {
            // Timestamp goes through TimestampProperty rather than Property, and the other three
            // are plain values. The calls run in alphabetical order of property name.
            builder
                .Property(DealId, nameof(DealId))
                .Property(Status, nameof(Status))
                .Property(StrategyId, nameof(StrategyId))
                .TimestampProperty(Timestamp, nameof(Timestamp));
        }

        #endregion ILoggable
    }
}
