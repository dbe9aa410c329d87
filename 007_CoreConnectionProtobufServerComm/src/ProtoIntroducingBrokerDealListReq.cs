/*
 * Requests introducing-broker deals between two required timestamps, carried in fields 2 and 3
 * after the payload type. Through IRangeable<DateTime>, callers can set the range from DateTime
 * values. SetFrom and SetTo turn those values into the long form with
 * UnixTimeFormatHelper.GetTotalMillisecondsFrom1970. The fields can also be assigned directly as
 * longs.
 */
using System;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoIntroducingBrokerDealListReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IRangeable<DateTime>
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_DEAL_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_DEAL_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required and without presence tracking, so a bound that was never assigned is still
        /// written, as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Two separate calls rather than a chain; each bound is logged without a presence flag
            // since both are required.
            protoLogger.Property(FromTimestamp, nameof(FromTimestamp));
            protoLogger.Property(ToTimestamp, nameof(ToTimestamp));
        }
        /// <summary>
        /// Overwrites FromTimestamp with the helper's result; the DateTime itself is not kept.
        /// </summary>
        public void SetFrom(DateTime value) => FromTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
        /// <summary>
        /// Same conversion for the upper bound, stored in ToTimestamp.
        /// </summary>
        public void SetTo(DateTime value) => ToTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
    }
}
