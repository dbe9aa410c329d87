/*
 * Defines the request and response contracts for depositing into an investment, addressed by
 * strategy follower id and amount. Each optional field keeps a nullable backing value. This keeps
 * "never set" and "set to the default" distinct on the wire, while the public property still
 * returns a plain value. The response carries nothing but its payload type.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
// ReSharper disable InconsistentNaming
// ReSharper disable ArrangeAccessorOwnerBody

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMDepositInvestmentReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_DEPOSIT_INVESTMENT_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to the request constant, so a receiver sees the right type even when
            // field 1 was absent from the stream.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_DEPOSIT_INVESTMENT_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        /// <summary>
        /// Marked required, so an Amount of 0 is written explicitly.
        /// </summary>
        [ProtoMember(3, Name = @"amount", IsRequired = true)]
        public long Amount { get; set; }

        [ProtoMember(4, Name = @"newWay")]
        public bool NewWay
        {
            // An unset flag reads as false, the same as an explicit false. Only
            // ShouldSerializeNewWay tells them apart. ResetNewWay returns the flag to the unset
            // state, so it is left off the wire.
            get => __pbn__NewWay.GetValueOrDefault();
            set => __pbn__NewWay = value;
        }
        public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
        public void ResetNewWay() => __pbn__NewWay = null;
        private bool? __pbn__NewWay;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Logs NewWay through its getter, so an unset flag appears as false in the log.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(StrategyFollowerId, "StrategyFollowerId")
                .Property(Amount, "Amount")
                .Property(NewWay, "NewWay")
                ;
        }
    }

    [ProtoContract]
    public class ProtoJMDepositInvestmentRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_DEPOSIT_INVESTMENT_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_DEPOSIT_INVESTMENT_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
