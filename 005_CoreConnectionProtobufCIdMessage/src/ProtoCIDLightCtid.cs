/*
 * Carries a compact user record for protobuf-net: five required scalar fields that are always
 * written and a repeated list of ProtoCIDLightTrader entries, plus an extension store for
 * undeclared fields. Log hands each field to the shared log builder, with Email and Nickname going
 * to SecureProperty and the traders to ListProperty.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDLightCtid : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        /// <summary>
        /// Starts as CTID_NEW on a new instance; being required, it is written even if never
        /// assigned.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"status")]
        public ProtoCHCtidStatus Status { get; set; } = ProtoCHCtidStatus.CTID_NEW;

        [ProtoMember(3, IsRequired = true, Name = @"email")]
        public string Email { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"nickname")]
        public string Nickname { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"utcCreateTimestamp")]
        public long UtcCreateTimestamp { get; set; }

        /// <summary>
        /// Get-only and created empty, so it is never null; protobuf-net appends decoded traders to
        /// this instance.
        /// </summary>
        [ProtoMember(7, Name = @"trader")]
        public List<ProtoCIDLightTrader> Trader { get; } = new List<ProtoCIDLightTrader>();

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .SecureProperty(Email, "Email")
                .SecureProperty(Nickname, "Nickname")
                .Property(Status, "Status")
                .ListProperty(Trader, "Trader")
                .Property(UserId, "UserId")
                .TimestampProperty(UtcCreateTimestamp, "UtcCreateTimestamp");
        }
    }
}
