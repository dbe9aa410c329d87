/*
 * Defines the protobuf-net request for closing a position, in which PositionId and Volume are both
 * required and therefore always written. The other scalar fields follow the nullable-backing
 * pattern: the getter falls back to a default, ShouldSerialize reports whether a value was
 * assigned, and Reset clears it. A repeated AdditionalChannel field under tag 36 carries a list.
 * Log reports the list and every scalar field except PayloadType to the log builder.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoBuf.ProtoContract]
    public class ProtoClosePositionReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoTraderClosePositionRequest, IProtoClosePositionRequest
    {
        /// <summary>
        /// Keeps tags that protobuf-net does not recognise in __pbn__extensionData, created lazily
        /// only when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoBuf.IExtension __pbn__extensionData;

        [ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(Common.ProtoCSPayloadType.PROTO_CLOSE_POSITION_REQ)]
        public Common.ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_CLOSE_POSITION_REQ when unassigned, so IHasPayloadType still
            // reports this message's type.
            get { return __pbn__PayloadType ?? Common.ProtoCSPayloadType.PROTO_CLOSE_POSITION_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private Common.ProtoCSPayloadType? __pbn__PayloadType; 

        /// <summary>
        /// PositionId and Volume are required: both are written even when 0 and have no
        /// ShouldSerialize/Reset pair.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; } = default!;
 
        [ProtoBuf.ProtoMember(3, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; } = default!;
 
        [ProtoBuf.ProtoMember(4, Name = @"robotName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string RobotName
        {
            // String fields RobotName, Comment, Channel and Method read as "" when unassigned.
            // Assigning null clears them, the same as calling their Reset method.
            get { return __pbn__RobotName ?? ""; }
            set { __pbn__RobotName = value; }
        }
        public bool ShouldSerializeRobotName() => __pbn__RobotName != null;
        public void ResetRobotName() => __pbn__RobotName = null;
        private string __pbn__RobotName;

        [ProtoBuf.ProtoMember(5, Name = @"comment")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Comment
        {
            get { return __pbn__Comment ?? ""; }
            set { __pbn__Comment = value; }
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;
        private string __pbn__Comment;

        [ProtoBuf.ProtoMember(6, Name = @"channel")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Channel
        {
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;
        private string __pbn__Channel;

        [ProtoBuf.ProtoMember(7, Name = @"stake")]
        public long Stake
        {
            get { return __pbn__Stake ?? default; }
            set { __pbn__Stake = value; }
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        [ProtoBuf.ProtoMember(8, Name = @"desiredVWAP")]
        public double DesiredVWAP
        {
            // Unassigned, DesiredVWAP reads as 0 and is omitted. After DesiredVWAP = 0, the field
            // is sent with value 0.
            get { return __pbn__DesiredVWAP ?? default; }
            set { __pbn__DesiredVWAP = value; }
        }
        public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP != null;
        public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;
        private double? __pbn__DesiredVWAP;

        [ProtoBuf.ProtoMember(9, Name = @"checkTolerance")]
        public bool CheckTolerance
        {
            // Reading false does not show whether CheckTolerance was assigned;
            // ShouldSerializeCheckTolerance does.
            get { return __pbn__CheckTolerance ?? default; }
            set { __pbn__CheckTolerance = value; }
        }
        public bool ShouldSerializeCheckTolerance() => __pbn__CheckTolerance != null;
        public void ResetCheckTolerance() => __pbn__CheckTolerance = null;
        private bool? __pbn__CheckTolerance;

        [ProtoBuf.ProtoMember(10, Name = @"closeWithPID")]
        public long CloseWithPID
        {
            // CloseWithPID reads as 0 when unassigned and is not written in that case.
            get { return __pbn__CloseWithPID ?? default; }
            set { __pbn__CloseWithPID = value; }
        }
        public bool ShouldSerializeCloseWithPID() => __pbn__CloseWithPID != null;
        public void ResetCloseWithPID() => __pbn__CloseWithPID = null;
        private long? __pbn__CloseWithPID;

        [ProtoBuf.ProtoMember(11, Name = @"method")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Method
        {
            get { return __pbn__Method ?? ""; }
            set { __pbn__Method = value; }
        }
        public bool ShouldSerializeMethod() => __pbn__Method != null;
        public void ResetMethod() => __pbn__Method = null;
        private string __pbn__Method;
        /// <summary>
        /// Starts with ListProperty for the repeated AdditionalChannel field, which has no assigned
        /// flag, then passes the scalar fields in alphabetical order. PositionId and Volume use the
        /// flagless overload because they are required.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(AdditionalChannel, nameof(AdditionalChannel)).Property(Channel, ShouldSerializeChannel(), nameof(Channel)).Property(CheckTolerance, ShouldSerializeCheckTolerance(), nameof(CheckTolerance)).Property(CloseWithPID, ShouldSerializeCloseWithPID(), nameof(CloseWithPID)).Property(Comment, ShouldSerializeComment(), nameof(Comment)).Property(DesiredVWAP, ShouldSerializeDesiredVWAP(), nameof(DesiredVWAP)).Property(Method, ShouldSerializeMethod(), nameof(Method)).Property(PositionId, nameof(PositionId)).Property(RobotName, ShouldSerializeRobotName(), nameof(RobotName)).Property(Stake, ShouldSerializeStake(), nameof(Stake)).Property(Volume, nameof(Volume));
        }

        /// <summary>
        /// The checked cast throws OverflowException for a negative enum value instead of wrapping
        /// it to a large uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);

        /// <summary>
        /// Get-only and initialized once, so the list is never null. When reading, protobuf-net
        /// adds items to this existing list. An empty list writes nothing under tag 36. Declaration
        /// order in the class does not affect the wire; only the tag number does.
        /// </summary>
        [ProtoBuf.ProtoMember(36, Name = @"additionalChannel")]
        public List<ProtoAdditionalChannel> AdditionalChannel { get; } = new List<ProtoAdditionalChannel>();
    }
}
