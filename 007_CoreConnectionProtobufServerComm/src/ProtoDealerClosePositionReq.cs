/*
 * Carries a close-position request as a protobuf-net contract in which the position, the trader
 * and the volume to close are required, while stake, channel and a desired VWAP are optional.
 * Optional fields keep nullable backing fields so ShouldSerialize can omit unset ones and Reset
 * can clear them. Their getters return 0 or an empty string when nothing is set. Log reports each
 * field, with its presence flag where one exists.
 */
using System.ComponentModel;
using Core.Framework.Extension;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common 
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoDealerClosePositionReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [DefaultValue(ProtoCSPayloadType.PROTO_DEALER_CLOSE_POSITION_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEALER_CLOSE_POSITION_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [global::ProtoBuf.ProtoMember(2, Name = @"ignoreValidation", IsRequired = true)]
        public bool IgnoreValidation { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"traderId", IsRequired = true)]
        public ulong TraderId { get; set; }

        [global::ProtoBuf.ProtoMember(4, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        /// <summary>
        /// Volume is required in this message, so it has no backing field or ShouldSerialize
        /// method, and 0 is written as a real value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [global::ProtoBuf.ProtoMember(6, Name = @"stake", IsRequired = false)]
        public long Stake
        {
            get { return __pbn__Stake ?? default; }
            set { __pbn__Stake = value; }
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        [global::ProtoBuf.ProtoMember(7, Name = @"channel", IsRequired = false)]
        [DefaultValue("")]
        public string Channel
        {
            // Assigning null resets the channel: the getter then returns an empty string and field
            // 7 is omitted.
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;
        private string __pbn__Channel;

        [global::ProtoBuf.ProtoMember(8, Name = @"desiredVWAP", IsRequired = false)]
        public double DesiredVWAP
        {
            // DesiredVWAP reads as 0 whether unset or set to 0. ShouldSerializeDesiredVWAP tells
            // them apart, and only a set value is written to field 8.
            get { return __pbn__DesiredVWAP ?? default; }
            set { __pbn__DesiredVWAP = value; }
        }
        public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP != null;
        public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;
        private double? __pbn__DesiredVWAP;

        /// <summary>
        /// Holds fields read from the wire that are not declared here so they survive a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region Explicit properties

        /// <summary>
        /// An unset payload type still reports the close-position value, cast to uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        #endregion

        #region Explicit interface methods

        /// <summary>
        /// Required fields are logged without a presence flag and optional ones with their
        /// ShouldSerialize result, while PayloadType is not logged.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) =>
            protoLogger.Property(TraderId, nameof(TraderId))
                .Property(PositionId, nameof(PositionId))
                .Property(Channel, ShouldSerializeChannel(), nameof(Channel))
                .Property(DesiredVWAP, ShouldSerializeDesiredVWAP(), nameof(DesiredVWAP))
                .Property(Stake, ShouldSerializeStake(), nameof(Stake))
                .Property(IgnoreValidation, nameof(IgnoreValidation))
                .Property(Volume, nameof(Volume));

        #endregion
    }
}
