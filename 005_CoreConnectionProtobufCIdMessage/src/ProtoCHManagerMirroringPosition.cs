/*
 * Holds a mirroring-position record for protobuf-net, keyed by trader login, user id and position
 * id, with a status. All four fields are required, and Log hands them to a log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerMirroringPosition : ILoggableProtoObject, IExtensible
    {
        private IExtension _extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        #region Properties

        /// <summary>
        /// With IsRequired, protobuf-net writes each of these fields even when it holds 0, so a
        /// zero login or id still appears on the wire.
        /// </summary>
        [ProtoMember(1, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(2, Name = "userId", IsRequired = true)]
        public long UserId { get; set; }

        [ProtoMember(3, Name = "positionId", IsRequired = true)]
        public long PositionId { get; set; }

        [ProtoMember(4, Name = "status", IsRequired = true)]
        public ProtoCHManagerMirroringAccountType Status { get; set; }


        #endregion Properties

        #region ILoggableProtoObject

        public void Log(IProtoLogBuilder builder)
        {
            // The builder calls follow alphabetical order of property name, not tag order.
            builder
                .Property(PositionId, nameof(PositionId))
                .Property(Status, nameof(Status))
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(UserId, nameof(UserId));
        }

        #endregion ILoggable
    }
}
