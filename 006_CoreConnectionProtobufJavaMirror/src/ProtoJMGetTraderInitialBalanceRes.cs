/*
 * Defines the response contract that returns a trader's initial balance together with its money
 * digits. Both values are optional and each keeps a nullable backing field. The getter returns 0
 * when nothing was received, and the matching ShouldSerialize method reports whether a value was
 * actually set or read. Logging passes those flags along, so the log can tell a missing balance
 * from a balance of zero.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
// ReSharper disable InconsistentNaming
// ReSharper disable ArrangeAccessorOwnerBody

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetTraderInitialBalanceRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }


        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_TRADER_INITIAL_BALANCE_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_TRADER_INITIAL_BALANCE_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"balance")]
        public long Balance
        {
            // An absent field 2 reads as 0, which this getter cannot tell apart from a real zero
            // balance. Check ShouldSerializeBalance to tell them apart.
            get => __pbn__Balance.GetValueOrDefault();
            set => __pbn__Balance = value;
        }
        public bool ShouldSerializeBalance() => __pbn__Balance != null;
        public void ResetBalance() => __pbn__Balance = null;
        private long? __pbn__Balance;

        [ProtoMember(3, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            // MoneyDigits is also exposed through IProtoMoneyDigits, so code working on that
            // interface reads this same value. An unset value yields 0.
            get => __pbn__MoneyDigits.GetValueOrDefault();
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Balance, ShouldSerializeBalance(), "Balance")
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits")
                ;
        }
    }
}
