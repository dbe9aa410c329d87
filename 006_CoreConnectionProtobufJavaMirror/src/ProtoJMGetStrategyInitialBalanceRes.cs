/*
 * Defines a response carrying two optional values, a balance in field 2 and a money-digit count in
 * field 3, after the payload-type tag. Each value keeps a nullable backing field so that "never
 * set" and "set to zero" stay distinct. The public getter yields 0 in both cases, while the
 * ShouldSerialize method tells protobuf-net whether to write it. Log passes these flags along with
 * each value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMGetStrategyInitialBalanceRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"),
         DefaultValue(ProtoCHPayloadType.JM_GET_STRATEGY_INITIAL_BALANCE_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_STRATEGY_INITIAL_BALANCE_RES; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"balance")]
        public long Balance
        {
            // Example: a fresh instance reads Balance as 0 and ShouldSerializeBalance as false.
            // After Balance = 0 it still reads 0, but the flag is true and field 2 is written.
            get { return __pbn__Balance.GetValueOrDefault(); }
            set { __pbn__Balance = value; }
        }

        public bool ShouldSerializeBalance() => __pbn__Balance != null;
        public void ResetBalance() => __pbn__Balance = null;
        private long? __pbn__Balance;

        [ProtoMember(3, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get { return __pbn__MoneyDigits.GetValueOrDefault(); }
            set { __pbn__MoneyDigits = value; }
        }

        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Passing the ShouldSerialize result lets the builder tell an absent value from a real
            // 0.
            protoLogger
                .Property(Balance, ShouldSerializeBalance(), nameof(Balance))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
        }
    }
}
