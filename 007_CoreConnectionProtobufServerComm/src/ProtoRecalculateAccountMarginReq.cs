/*
 * A protobuf-net request tagged PROTO_RECALCULATE_ACCOUNT_MARGIN_REQ that carries a required
 * trader id and an optional LeverageInCents. The optional value keeps "was it set" separate from
 * its number, and Log passes that flag on, so the builder can tell an absent value from 0.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoRecalculateAccountMarginReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_RECALCULATE_ACCOUNT_MARGIN_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_RECALCULATE_ACCOUNT_MARGIN_REQ when unset.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_RECALCULATE_ACCOUNT_MARGIN_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so it is written even when 0.
        /// </summary>
        [ProtoMember(2, Name = "traderID", IsRequired = true)]
        public long TraderID { get; set; }

        [ProtoMember(4, Name = "leverageInCents", IsRequired = false)]
        public uint LeverageInCents
        {
            // If the field was never set, the getter returns 0, ShouldSerializeLeverageInCents is
            // false and field 4 is omitted. Assigning 0 also reads as 0, but the flag turns true
            // and the field is written.
            get => __pbn__LeverageInCents ?? default;
            set => __pbn__LeverageInCents = value;
        }

        public bool ShouldSerializeLeverageInCents() => __pbn__LeverageInCents != null;
        /// <summary>
        /// Returns the field to the unset state instead of storing 0.
        /// </summary>
        public void ResetLeverageInCents() => __pbn__LeverageInCents = null;
        private uint? __pbn__LeverageInCents;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The second argument tells the builder whether LeverageInCents holds a real value or
            // only the unset 0.
            protoLogger.Property(TraderID).Property(LeverageInCents, ShouldSerializeLeverageInCents());
        }
    }
}
