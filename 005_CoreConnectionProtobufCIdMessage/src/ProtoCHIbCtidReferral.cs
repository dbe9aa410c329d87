/*
 * Describes one referral as a protobuf message: four required scalar fields plus a repeated list
 * of nested trader-account messages, with unknown wire fields kept for round trips. Log hands each
 * member to the builder. The nickname goes through SecureProperty and both timestamps go through
 * TimestampProperty, while the rest use the plain Property call.
 */
using System.Collections.Generic;

using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHIbCtidReferral : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nickname")]
        public string Nickname { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"utcReferralTimestamp")]
        public long UtcReferralTimestamp { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"utcLastActivityTimestamp")]
        public long UtcLastActivityTimestamp { get; set; }

        /// <summary>
        /// Getter-only and created up front, so the list is never null. Deserialization adds items
        /// to this same instance, and an empty list writes no field 5 at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"traderAccount")]
        public List<Messages.ProtoCHIbCtidReferralTraderAccount> TraderAccount { get; } = new List<Messages.ProtoCHIbCtidReferralTraderAccount>();

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .SecureProperty(Nickname, nameof(Nickname))
                .ListProperty(TraderAccount, nameof(TraderAccount))
                .Property(UserId, nameof(UserId))
                .TimestampProperty(UtcLastActivityTimestamp, nameof(UtcLastActivityTimestamp))
                .TimestampProperty(UtcReferralTimestamp, nameof(UtcReferralTimestamp));
        }
    }
}
