/*
 * Defines the protobuf-net request to open a position for a trader on a symbol. It has a required
 * side, volume and desired VWAP, plus optional swaps, margin, comment, channel, stop loss,
 * commission and NewWay values. Each optional value sits in a backing field that can be null, and
 * its getter hides that absence behind 0, false or an empty string. Its ShouldSerialize method
 * reports whether the value was set, which protobuf-net uses to leave unset fields out, and its
 * Reset method makes the field unset again. Log passes each optional value with its presence flag,
 * so the log shows which fields were really supplied.
 */
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoForceOpenPositionReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        #region IExtended implementation
        /// <summary>
        /// Keeps unknown wire fields so that they survive deserializing and then serializing this
        /// message again.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        #endregion

        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_FORCE_OPEN_POSITION_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get
            {
                var value = __pbn__PayloadType;
                // Falls back to the force-open request constant when unset; the value is written
                // only after an explicit assignment.
                return value != null ? value.GetValueOrDefault() : ProtoCSPayloadType.PROTO_FORCE_OPEN_POSITION_REQ;
            }
            set { __pbn__PayloadType = value; }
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
        /// Fields 2 to 6 are required and written every time, so a zero volume or a zero VWAP is
        /// still sent.
        /// </summary>
        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }

        [ProtoMember(3, Name = "symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(4, Name = "tradeSide", IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;

        [ProtoMember(5, Name = "volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(6, Name = "desiredVWAP", IsRequired = true)]
        public double DesiredVWAP { get; set; }

        /// <summary>
        /// Null means the value was not supplied. The getter turns that into 0, so check
        /// ShouldSerializeUnrealizedSwaps to know whether a 0 was actually sent.
        /// </summary>
        private long? __pbn__UnrealizedSwaps;
        [ProtoMember(7, Name = "unrealizedSwaps")]
        public long UnrealizedSwaps
        {
            get { return __pbn__UnrealizedSwaps ?? default(long); }
            set { __pbn__UnrealizedSwaps = value; }
        }
        public bool ShouldSerializeUnrealizedSwaps()
        {
            return __pbn__UnrealizedSwaps != null;
        }
        public void ResetUnrealizedSwaps()
        {
            __pbn__UnrealizedSwaps = null;
        }

        /// <summary>
        /// Unsigned, so it cannot hold a negative margin; an unset margin reads as 0, the same as
        /// an explicit 0.
        /// </summary>
        private ulong? __pbn__UsedMargin;
        [ProtoMember(8, Name = "usedMargin")]
        public ulong UsedMargin
        {
            get { return __pbn__UsedMargin ?? default(ulong); }
            set { __pbn__UsedMargin = value; }
        }
        public bool ShouldSerializeUsedMargin()
        {
            return __pbn__UsedMargin != null;
        }
        public void ResetUsedMargin()
        {
            __pbn__UsedMargin = null;
        }

        private string __pbn__Comment;
        [ProtoMember(9, Name = "comment"), DefaultValue("")]
        public string Comment
        {
            // Reads as an empty string when unset. Assigning "" explicitly still makes
            // ShouldSerializeComment true, so the empty string is then written; assign null or
            // call ResetComment to omit it.
            get { return __pbn__Comment ?? ""; }
            set { __pbn__Comment = value; }
        }
        public bool ShouldSerializeComment()
        {
            return __pbn__Comment != null;
        }
        public void ResetComment()
        {
            __pbn__Comment = null;
        }

        private string __pbn__Channel;
        [ProtoMember(10, Name = "channel"), DefaultValue("")]
        public string Channel
        {
            // Follows the same rule as Comment: null omits the field, and any string, even an
            // empty one, is sent.
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        public bool ShouldSerializeChannel()
        {
            return __pbn__Channel != null;
        }
        public void ResetChannel()
        {
            __pbn__Channel = null;
        }

        private double? __pbn__StopLoss;
        [ProtoMember(11, Name = "stopLoss")]
        public double StopLoss
        {
            // An unset stop loss reads as 0.0, which cannot be told apart from an explicit 0.0
            // without ShouldSerializeStopLoss.
            get { return __pbn__StopLoss ?? default(double); }
            set { __pbn__StopLoss = value; }
        }
        public bool ShouldSerializeStopLoss()
        {
            return __pbn__StopLoss != null;
        }
        public void ResetStopLoss()
        {
            __pbn__StopLoss = null;
        }

        private bool? __pbn__ChargeCommission;
        [ProtoMember(12, Name = "chargeCommission")]
        public bool ChargeCommission
        {
            // An unset value reads as false, the same as an explicit false; only
            // ShouldSerializeChargeCommission distinguishes the two.
            get { return __pbn__ChargeCommission ?? default(bool); }
            set { __pbn__ChargeCommission = value; }
        }
        public bool ShouldSerializeChargeCommission()
        {
            return __pbn__ChargeCommission != null;
        }
        public void ResetChargeCommission()
        {
            __pbn__ChargeCommission = null;
        }

        private bool? __pbn__NewWay;
        [ProtoMember(13, Name = "newWay")]
        public bool NewWay
        {
            get { return __pbn__NewWay ?? default(bool); }
            set { __pbn__NewWay = value; }
        }
        public bool ShouldSerializeNewWay()
        {
            return __pbn__NewWay != null;
        }
        public void ResetNewWay()
        {
            __pbn__NewWay = null;
        }

        /// <summary>
        /// Exposes the payload enum as a uint, giving the force-open request constant when none was
        /// set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logging order does not follow field order. Required values are logged alone, and
            // optional ones come with the result of their ShouldSerialize call.
            protoLogger
                .Property(Channel, ShouldSerializeChannel(), "Channel")
                .Property(Comment, ShouldSerializeComment(), "Comment")
                .Property(DesiredVWAP, "DesiredVWAP")
                .Property(SymbolId, "SymbolId")
                .Property(TraderId, "TraderId")
                .Property(TradeSide, "TradeSide")
                .Property(UnrealizedSwaps, ShouldSerializeUnrealizedSwaps(), "UnrealizedSwaps")
                .Property(UsedMargin, ShouldSerializeUsedMargin(), "UsedMargin")
                .Property(Volume, "Volume")
                .Property(ChargeCommission, ShouldSerializeChargeCommission(), "ChargeCommission")
                .Property(StopLoss, ShouldSerializeStopLoss(), "StopLoss")
                .Property(NewWay, ShouldSerializeNewWay(), "NewWay");
        }
    }
}
