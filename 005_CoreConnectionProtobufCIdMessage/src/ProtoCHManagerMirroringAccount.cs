/*
 * Carries a mirroring-account record for protobuf-net: a trader login and user id tied to a
 * strategy id and a status, all four required, plus a Log method that hands the same values to a
 * log builder. Serialization and logging are separate paths that only read the properties.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerMirroringAccount : ILoggableProtoObject, IExtensible
    {
        /// <summary>
        /// Stores fields whose tags this contract does not declare, so a deserialize-then-serialize
        /// round trip keeps them.
        /// </summary>
        private IExtension _extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        #region Properties

        [ProtoMember(1, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(2, Name = "userId", IsRequired = true)]
        public long UserId { get; set; }

        [ProtoMember(3, Name = "status", IsRequired = true)]
        public ProtoCHManagerMirroringAccountType Status { get; set; }

        [ProtoMember(4, Name = "strategyId", IsRequired = true)]
        public long StrategyId { get; set; }


        #endregion Properties

        #region ILoggableProtoObject

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Status, nameof(Status))
                .Property(StrategyId, nameof(StrategyId))
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(UserId, nameof(UserId));
        }

        #endregion ILoggable
    }
}
