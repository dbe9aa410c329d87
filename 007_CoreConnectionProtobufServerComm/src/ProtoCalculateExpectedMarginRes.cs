/*
 * Defines a protobuf-net response message with a repeated margin list and an optional digit count.
 * The list is created with the object and filled in place. MoneyDigits keeps its presence in a
 * nullable field, so the serializer and Log can tell whether it was set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCalculateExpectedMarginRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means the type was never assigned, and the getter then falls back to the RES
        /// payload type.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        private uint? __pbn__MoneyDigits;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        [ProtoMember(2, Name = "margin")]
        public List<ProtoExpectedMargin> Margin { get; } = new List<ProtoExpectedMargin>();

        [ProtoMember(3, Name = "moneyDigits")]
        public uint MoneyDigits
        {
            // An unset value returns 0, the same as an explicit 0. ShouldSerializeMoneyDigits
            // distinguishes the two.
            get => __pbn__MoneyDigits ?? default(uint);
            set => __pbn__MoneyDigits = value;
        }

        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;

        public void ResetMoneyDigits() => __pbn__MoneyDigits = default(uint?);

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The presence flag is passed along with MoneyDigits, so the builder receives whether
            // the value was actually set.
            protoLogger
                .ListProperty(Margin, ListPropertyOptions.NoEmpty)
                .Property(MoneyDigits, ShouldSerializeMoneyDigits());
        }
    }
}
