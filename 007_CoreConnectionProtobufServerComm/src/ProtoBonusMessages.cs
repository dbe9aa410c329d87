using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Payload for change bonus request
    /// </summary>
    [ProtoContract]
    public class ProtoManagerChangeBonusReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Stores fields that this contract does not know, so relaying the message keeps them.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <exception cref="System.Exception">Illegal enum value.</exception>
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_CHANGE_BONUS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to this message's own type when the field was not received or was reset.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_CHANGE_BONUS_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>Gets or sets the value indicating whether the "PayloadType" property should be serialized.</summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        /// <summary>Sets the "PayloadType" property value to null.</summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// TraderId, Amount and Type are required. Each is written even when it holds its default,
        /// so zero amounts and the zero enum value are really sent.
        /// </summary>
        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }

        /// <summary>
        /// A signed long, so a negative value can be carried. This contract sets no range on it.
        /// </summary>
        [ProtoMember(3, Name = "amount", IsRequired = true)]
        public long Amount { get; set; }

        private string __pbn__Comment;
        [ProtoMember(4, Name = "comment")]
        [DefaultValue("")]
        public string Comment
        {
            // A null backing field reads as an empty string, so callers never get null. An
            // explicitly set "" still counts as set and is written, unlike null.
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }

        /// <summary>Gets or sets the value indicating whether the "Comment" property should be serialized.</summary>
        public bool ShouldSerializeComment() => __pbn__Comment != null;

        /// <summary>Sets the "Comment" property value to null.</summary>
        public void ResetComment() => __pbn__Comment = null;

        /// <summary>
        /// Required enum. When it is not assigned, the enum's zero value is sent.
        /// </summary>
        [ProtoMember(5, Name = "type", IsRequired = true)]
        public ProtoChangeBonusType Type { get; set; }

        private string __pbn__ExternalNote;
        [ProtoMember(6, Name = "externalNote")]
        [DefaultValue("")]
        public string ExternalNote
        {
            // Same rule as Comment: null reads as "", and only a non-null backing value is
            // serialised.
            get => __pbn__ExternalNote ?? "";
            set => __pbn__ExternalNote = value;
        }

        /// <summary>Gets or sets the value indicating whether the "ExternalNote" property should be serialized.</summary>
        public bool ShouldSerializeExternalNote() => __pbn__ExternalNote != null;

        /// <summary>Sets the "ExternalNote" property value to null.</summary>
        public void ResetExternalNote() => __pbn__ExternalNote = null;

        private bool? __pbn__NewWay;
        [ProtoMember(7, Name = "newWay")]
        public bool NewWay
        {
            // An unset flag reads as false. Use ShouldSerializeNewWay to tell "not sent" from an
            // explicit false.
            get => __pbn__NewWay.GetValueOrDefault();
            set => __pbn__NewWay = value;
        }

        /// <summary>Gets or sets the value indicating whether the "NewWay" property should be serialized.</summary>
        public bool ShouldSerializeNewWay() => __pbn__NewWay != null;

        /// <summary>Sets the "NewWay" property value to null.</summary>
        public void ResetNewWay() => __pbn__NewWay = null;

        private ProtoBonusOwner? __pbn__Owner;
        [ProtoMember(8, Name = "owner")]
        [DefaultValue(ProtoBonusOwner.MANAGER)]
        public ProtoBonusOwner Owner
        {
            // When unset, the getter returns the enum's zero value through GetValueOrDefault, not
            // the value named in DefaultValue, and nothing is written for the field.
            get => __pbn__Owner.GetValueOrDefault();
            set => __pbn__Owner = value;
        }

        /// <summary>Gets or sets the value indicating whether the "Owner" property should be serialized.</summary>
        public bool ShouldSerializeOwner() => __pbn__Owner != null;

        /// <summary>Sets the "Owner" property value to null.</summary>
        public void ResetOwner() => __pbn__Owner = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Optional fields pass their ShouldSerialize flag along, so the log builder can tell an
        /// unset value from a set one. Required fields are logged without a flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Amount, nameof(Amount))
                .Property(Comment, ShouldSerializeComment(), nameof(Comment))
                .Property(ExternalNote, ShouldSerializeExternalNote(), nameof(ExternalNote))
                .Property(NewWay, ShouldSerializeNewWay(), nameof(NewWay))
                .Property(Owner, ShouldSerializeOwner(), nameof(Owner))
                .Property(TraderId, nameof(TraderId))
                .Property(Type, nameof(Type));
        }
    }

    /// <summary>
    /// Payload for change bonus response
    /// </summary>
    [ProtoContract]
    public class ProtoManagerChangeBonusRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Response to a bonus change. It identifies the trader and the bonus history entry it
        /// created or touched.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <exception cref="System.Exception">Illegal enum value.</exception>
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_CHANGE_BONUS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // Defaults to this response's own type when field 1 was absent.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_CHANGE_BONUS_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>Gets or sets the value indicating whether the "PayloadType" property should be serialized.</summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        /// <summary>Sets the "PayloadType" property value to null.</summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }

        /// <summary>
        /// Required, so it is always written; a default instance reports 0.
        /// </summary>
        [ProtoMember(3, Name = "bonusHistoryId", IsRequired = true)]
        public long BonusHistoryId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Only the two ids are logged, because the response carries nothing else.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BonusHistoryId, nameof(BonusHistoryId))
                .Property(TraderId, nameof(TraderId));
        }
    }
}
