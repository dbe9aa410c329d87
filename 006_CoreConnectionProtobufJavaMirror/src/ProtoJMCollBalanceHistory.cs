/*
 * Protobuf message for one point of balance history: a required timestamp plus four optional long
 * amounts. Each optional amount is stored in a nullable field, so "not sent" stays separate from
 * zero. protobuf-net calls ShouldSerializeX to decide whether to write a field, and ResetX returns
 * it to unset. Log hands each amount to the builder together with its presence flag.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMCollBalanceHistory : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields that protobuf-net does not recognise when reading; GetExtensionObject below
        /// exposes it through IExtensible.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means the field was absent on the wire or was cleared by ResetTeldalioRoyalties;
        /// the same pattern holds for the three fields below.
        /// </summary>
        private long? __pbn__TeldalioRoyalties;
        private long? __pbn__FollowerOuterWithdraw;
        private long? __pbn__ProviderInnerDeposit;
        private long? __pbn__BrokerCollateralDeposit;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        [ProtoMember(1, IsRequired = true, Name = @"timestamp")]
        public long Timestamp{ get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"teldalioRoyalties")]
        public long TeldalioRoyalties
        {
            // Returns 0 when the field is unset, so 0 alone does not show whether a value was
            // received; check ShouldSerializeTeldalioRoyalties for that.
            get => __pbn__TeldalioRoyalties ?? default(long);
            set => __pbn__TeldalioRoyalties = value;
        }
        /// <summary>
        /// protobuf-net finds this method by name and writes field 2 only when it returns true,
        /// which happens once the setter has run, even with 0.
        /// </summary>
        public bool ShouldSerializeTeldalioRoyalties() => __pbn__TeldalioRoyalties != null;
        public void ResetTeldalioRoyalties() => __pbn__TeldalioRoyalties = null;

        [ProtoMember(3, IsRequired = false, Name = @"followerOuterWithdraw")]
        public long FollowerOuterWithdraw
        {
            get => __pbn__FollowerOuterWithdraw ?? default(long);
            set => __pbn__FollowerOuterWithdraw = value;
        }
        public bool ShouldSerializeFollowerOuterWithdraw() => __pbn__FollowerOuterWithdraw != null;
        public void ResetFollowerOuterWithdraw() => __pbn__FollowerOuterWithdraw = null;

        [ProtoMember(4, IsRequired = false, Name = @"providerInnerDeposit")]
        public long ProviderInnerDeposit
        {
            get => __pbn__ProviderInnerDeposit ?? default(long);
            set => __pbn__ProviderInnerDeposit = value;
        }
        public bool ShouldSerializeProviderInnerDeposit() => __pbn__ProviderInnerDeposit != null;
        public void ResetProviderInnerDeposit() => __pbn__ProviderInnerDeposit = null;

        [ProtoMember(5, IsRequired = false, Name = @"brokerCollateralDeposit")]
        public long BrokerCollateralDeposit
        {
            get => __pbn__BrokerCollateralDeposit ?? default(long);
            set => __pbn__BrokerCollateralDeposit = value;
        }
        public bool ShouldSerializeBrokerCollateralDeposit() => __pbn__BrokerCollateralDeposit != null;
        public void ResetBrokerCollateralDeposit() => __pbn__BrokerCollateralDeposit = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Optional amounts are passed with their ShouldSerialize result so the builder can
            // tell them apart from real zeros. Timestamp has no such flag because it is required
            // and always present.
            protoLogger.Property(BrokerCollateralDeposit, ShouldSerializeBrokerCollateralDeposit(), "BrokerCollateralDeposit")
                .Property(FollowerOuterWithdraw, ShouldSerializeFollowerOuterWithdraw(), "FollowerOuterWithdraw")
                .Property(ProviderInnerDeposit, ShouldSerializeProviderInnerDeposit(), "ProviderInnerDeposit")
                .Property(TeldalioRoyalties, ShouldSerializeTeldalioRoyalties(), "TeldalioRoyalties")
                .Property(Timestamp, "Timestamp");
        }
    }
}
