/*
 * Defines a protobuf-net event message that reports the used margin of one position. The position
 * id and used margin are required and are always written. The money-digits count is optional, with
 * its presence tracked through a nullable backing field. The payload type falls back to this
 * event's own code.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using Core.Framework.Extension.Time;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoMarginChangedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoPositionChangedEvent, IProtoMoneyDigits
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_POSITION_MARGIN_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_POSITION_MARGIN_CHANGED_EVENT; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, plain auto-properties with no presence tracking. IsRequired makes the
        /// serializer write them even when they are 0.
        /// </summary>
        [ProtoMember(2, Name = @"positionId", IsRequired = true)]
        public ulong PositionId { get; set; }

        [ProtoMember(3, Name = @"usedMargin", IsRequired = true)]
        public ulong UsedMargin { get; set; }

        private uint? __pbn__MoneyDigits;
        [ProtoMember(4, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            // An unset value reads as 0. Use ShouldSerializeMoneyDigits to tell it from an
            // explicit 0.
            get { return __pbn__MoneyDigits ?? default; }
            set { __pbn__MoneyDigits = value; }
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only MoneyDigits passes a presence flag, since it is the only optional field logged
            // here.
            protoLogger
                .Property(PositionId, nameof(PositionId))
                .Property(UsedMargin, nameof(UsedMargin))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
        }
    }
}
