/*
 * Links a required user id with an optional trader id and trader login as a protobuf-net contract,
 * and writes the user id and trader id to an IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerReferral : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(2, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        /// <summary>
        /// The nullable backing keeps unset distinct from 0: the getter reads 0 either way, but
        /// only an assigned value makes ShouldSerializeTraderId true and gets tag 3 written.
        /// ResetTraderId returns it to unset.
        /// </summary>
        private long? _traderId;
        [ProtoMember(3, Name = @"traderId")]
        public long TraderId
        {
            get => _traderId ?? default(long);
            set => _traderId = value;
        }

        public bool ShouldSerializeTraderId() => _traderId != null;

        public void ResetTraderId() => _traderId = null;

        /// <summary>
        /// Same scheme as TraderId, under tag 4.
        /// </summary>
        private long? _traderLogin;
        [ProtoMember(4, Name = @"traderLogin")]
        public long TraderLogin
        {
            get => _traderLogin ?? default(long);
            set => _traderLogin = value;
        }

        public bool ShouldSerializeTraderLogin() => _traderLogin != null;

        public void ResetTraderLogin() => _traderLogin = null;


        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(UserId, nameof(UserId))
                .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId));
        }
    }
}
