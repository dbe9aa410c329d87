/*
 * Carries a user record with a required id and creation time plus optional fields whose presence
 * is tracked apart from their value. Each optional field pairs a nullable backing field with a
 * getter that falls back to a default, a ShouldSerialize method protobuf-net checks before
 * writing, and a Reset method that returns it to unset. Log passes those presence flags to the
 * builder alongside the values.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDCtidUserData : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        [ProtoMember(2, Name = @"personalData")]
        public ProtoCIDCtidPersonalData PersonalData { get; set; }

        /// <summary>
        /// Unset reads as 0, so only ShouldSerializeUtcLastLoginTimestamp tells a missing timestamp
        /// from an explicit 0; assigning 0 marks the field present and it is written.
        /// </summary>
        [ProtoMember(3, Name = @"utcLastLoginTimestamp")]
        public long UtcLastLoginTimestamp
        {
            get => __pbn__UtcLastLoginTimestamp.GetValueOrDefault();
            set => __pbn__UtcLastLoginTimestamp = value;
        }

        public bool ShouldSerializeUtcLastLoginTimestamp() => __pbn__UtcLastLoginTimestamp != null;

        public void ResetUtcLastLoginTimestamp() => __pbn__UtcLastLoginTimestamp = null;

        private long? __pbn__UtcLastLoginTimestamp;

        /// <summary>
        /// Assigning "" still counts as set: the backing field is non-null, ShouldSerializeColor
        /// returns true and an empty string is written; after ResetColor the getter still yields ""
        /// but nothing is written.
        /// </summary>
        [ProtoMember(4, Name = @"color")]
        [DefaultValue("")]
        public string Color
        {
            get => __pbn__Color ?? "";
            set => __pbn__Color = value;
        }

        public bool ShouldSerializeColor() => __pbn__Color != null;

        public void ResetColor() => __pbn__Color = null;

        private string __pbn__Color;

        [ProtoMember(5, Name = @"ibTraderId")]
        public long IbTraderId
        {
            get => __pbn__IbTraderId.GetValueOrDefault();
            set => __pbn__IbTraderId = value;
        }

        public bool ShouldSerializeIbTraderId() => __pbn__IbTraderId != null;

        public void ResetIbTraderId() => __pbn__IbTraderId = null;

        private long? __pbn__IbTraderId;

        [ProtoMember(6, IsRequired = true, Name = @"utcCreateTimestamp")]
        public long UtcCreateTimestamp { get; set; }

        /// <summary>
        /// PersonalData has no initializer, so it is null here when the message carried no field 2.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Color, ShouldSerializeColor(), "Color")
                .Property(IbTraderId, ShouldSerializeIbTraderId(), "IbTraderId")
                .Property(PersonalData, "PersonalData")
                .Property(UserId, "UserId")
                .TimestampProperty(UtcCreateTimestamp, "UtcCreateTimestamp")
                .TimestampProperty(
                    UtcLastLoginTimestamp,
                    ShouldSerializeUtcLastLoginTimestamp(),
                    "UtcLastLoginTimestamp");
        }
    }
}
