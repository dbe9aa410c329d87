/*
 * Defines the request message whose payload type defaults to JM_GET_TRADER_FINANCIAL_HISTORY_REQ.
 * It names a trader by a plant id string and a login, plus a time window and an optional sharing
 * code. Required members are auto-properties. The optional payload type, end timestamp and sharing
 * code keep nullable backing fields, so their ShouldSerialize methods report whether each was
 * assigned, and protobuf-net writes them only then. Log emits all five data fields, with set flags
 * for the two optional ones.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetTraderFinancialHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private long? __pbn__ToTimestamp;
        /// <summary>
        /// A null reference here means "not set". It is not an empty code.
        /// </summary>
        private string __pbn__SharingCode;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_TRADER_FINANCIAL_HISTORY_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_TRADER_FINANCIAL_HISTORY_REQ;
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

        /// <summary>
        /// Unlike the optional members, PlantId has no fallback, so it stays null until assigned.
        /// </summary>
        [ProtoMember(2, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        /// <summary>
        /// Required tags 2, 3 and 4 are always written, even when the values are 0.
        /// </summary>
        [ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(4, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, Name = @"toTimestamp", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(7258118400000L)]
        public long ToTimestamp
        {
            // When no end time was assigned, the getter returns 7258118400000 and nothing is sent
            // for tag 5.
            get => __pbn__ToTimestamp ?? 7258118400000L;
            set => __pbn__ToTimestamp = value;
        }

        public bool ShouldSerializeToTimestamp()
        {
            return __pbn__ToTimestamp != null;
        }

        public void ResetToTimestamp()
        {
            __pbn__ToTimestamp = null;
        }

        [ProtoMember(6, Name = @"sharingCode", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SharingCode
        {
            // When unset, the getter reads as an empty string. Assigning "" still counts as set
            // and writes an empty field 6, while assigning null makes it unset again.
            get => __pbn__SharingCode ?? "";
            set => __pbn__SharingCode = value;
        }

        /// <summary>
        /// Returns false only when the backing field is null, so an explicit empty string is still
        /// serialized.
        /// </summary>
        public bool ShouldSerializeSharingCode()
        {
            return __pbn__SharingCode != null;
        }

        /// <summary>
        /// Has the same effect as assigning null through the setter.
        /// </summary>
        public void ResetSharingCode()
        {
            __pbn__SharingCode = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // Optional values are logged together with their set flags, so defaults can be told
            // from supplied values.
            builder.TimestampProperty(FromTimestamp, "FromTimestamp")
                .Property(PlantId, "PlantId")
                .Property(SharingCode, ShouldSerializeSharingCode(), "SharingCode")
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp")
                .Property(TraderLogin, "TraderLogin");
        }

        /// <summary>
        /// A checked cast, so an out-of-range enum value throws OverflowException instead of
        /// wrapping.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
