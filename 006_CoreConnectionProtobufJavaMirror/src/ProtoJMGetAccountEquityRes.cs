/*
 * Describes the protobuf response to the trader-login equity request: a required long equity and
 * an optional MoneyDigits, which this class exposes through IProtoMoneyDigits, with the payload
 * type defaulting to JM_GET_ACCOUNT_EQUITY_RES.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetAccountEquityRes : IExtensible, IHasPayloadType, ILoggableProtoObject,
        IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Null until assigned; a 0 that was set explicitly still counts as present.
        /// </summary>
        private uint? __pbn__MoneyDigits;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_GET_ACCOUNT_EQUITY_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_ACCOUNT_EQUITY_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        [ProtoMember(2, Name = "equity", IsRequired = true)]
        public long Equity { get; set; }

        /// <summary>
        /// An unset value reads as 0 and is neither written nor flagged present in Log, so readers
        /// should check ShouldSerializeMoneyDigits before treating 0 as a real digit count.
        /// </summary>
        [ProtoMember(3, Name = "moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default(uint);
            set => __pbn__MoneyDigits = value;
        }

        public bool ShouldSerializeMoneyDigits()
        {
            return __pbn__MoneyDigits != null;
        }

        public void ResetMoneyDigits()
        {
            __pbn__MoneyDigits = null;
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Equity carries no presence flag because it is required; MoneyDigits passes one.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Equity)
                .Property(MoneyDigits, ShouldSerializeMoneyDigits())
                ;
        }
    }
}
