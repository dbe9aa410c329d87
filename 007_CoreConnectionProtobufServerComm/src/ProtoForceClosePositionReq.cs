/*
 * A protobuf-net request asking the server to force-close one position. The position id and
 * desired VWAP are required, while comment and channel are optional strings that read as empty
 * when absent. The payload type defaults to the force-close constant and is exposed as a number
 * through IHasPayloadType. Log reports the fields to a log builder.
 */
using System.ComponentModel;

using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoForceClosePositionReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_FORCE_CLOSE_POSITION_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to the force-close constant when unset, so a new instance reports the
            // right type without being assigned. ShouldSerializePayloadType still returns false
            // until a value is set.
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_FORCE_CLOSE_POSITION_REQ; }
            set { this.__pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() { return this.__pbn__PayloadType != null; }
        public void ResetPayloadType() { this.__pbn__PayloadType = null; }
        private ProtoCSPayloadType? __pbn__PayloadType;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "positionId")]
        public long PositionId { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "desiredVWAP")]
        public double DesiredVWAP { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "comment")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Comment
        {
            // Never returns null. An absent comment and an explicitly empty one read the same, and
            // only ShouldSerializeComment tells them apart.
            get { return this.__pbn__Comment ?? ""; }
            set { this.__pbn__Comment = value; }
        }
        public bool ShouldSerializeComment() { return this.__pbn__Comment != null; }
        public void ResetComment() { this.__pbn__Comment = null; }
        private string __pbn__Comment;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "channel")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Channel
        {
            get { return this.__pbn__Channel ?? ""; }
            set { this.__pbn__Channel = value; }
        }
        public bool ShouldSerializeChannel() { return this.__pbn__Channel != null; }
        public void ResetChannel() { this.__pbn__Channel = null; }
        private string __pbn__Channel;

        uint IHasPayloadType.PayloadType
        {
            // The checked cast throws OverflowException if the enum holds a negative value instead
            // of wrapping it.
            get { return checked((uint)this.PayloadType); }
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Unlike the optional strings, PositionId and DesiredVWAP are logged without presence
            // flags. PayloadType is not logged.
            protoLogger
                .Property(this.Channel, this.ShouldSerializeChannel(), "Channel")
                .Property(this.Comment, this.ShouldSerializeComment(), "Comment")
                .Property(this.DesiredVWAP, "DesiredVWAP")
                .Property(this.PositionId, "PositionId");
        }
    }
}
