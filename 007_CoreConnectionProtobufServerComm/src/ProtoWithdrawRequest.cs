/*
 * Represents a withdraw request as a protobuf-net message. It has required id, trader id, creation
 * and last-update timestamps, amount and request status, plus optional comment, assignee, broker
 * comment and MoneyDigits. Each optional member keeps its presence in a nullable backing field
 * that its ShouldSerialize and Reset methods read and clear. Log reports every member and passes
 * presence flags for the optional ones. GetCreationStamp turns CreateTimestamp into a DateTime to
 * satisfy IStampable<DateTime>.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoWithdrawRequest : IExtensible, ILoggableProtoObject, IStampable<DateTime>, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// Field tags start at 2 and no member uses tag 1. Changing any tag number would stop these
        /// messages from matching peers that decode with the current numbers.
        /// </summary>
        [ProtoMember(2, Name = @"id", IsRequired = true)]
        public ulong Id { get; set; }

        [ProtoMember(3, Name = @"traderId", IsRequired = true)]
        public ulong TraderId { get; set; }

        [ProtoMember(4, Name = @"createTimestamp", IsRequired = true)]
        public ulong CreateTimestamp { get; set; }

        [ProtoMember(5, Name = @"utcLastUpdateTimestamp", IsRequired = true)]
        public ulong UtcLastUpdateTimestamp { get; set; }

        [ProtoMember(6, Name = @"amount", IsRequired = true)]
        public ulong Amount { get; set; }

        [ProtoMember(7, Name = @"comment")]
        [DefaultValue("")]
        public string Comment
        {
            // An unset comment reads as "", and assigning null clears presence just as
            // ResetComment does.
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }
        
        public bool ShouldSerializeComment() => __pbn__Comment != null;

        public void ResetComment() => __pbn__Comment = null;

        /// <summary>
        /// Required, so the status is always written.
        /// </summary>
        [ProtoMember(8, Name = @"requestStatus", IsRequired = true)]
        public ProtoRequestStatus RequestStatus { get; set; }

        [ProtoMember(9, Name = @"assignedTo")]
        public ulong AssignedTo
        {
            // Reads 0 when unset, so a caller must check ShouldSerializeAssignedTo to tell an
            // unset value from 0.
            get => __pbn__AssignedTo ?? default;
            set => __pbn__AssignedTo = value;
        }

        public bool ShouldSerializeAssignedTo() => __pbn__AssignedTo != null;

        public void ResetAssignedTo() => __pbn__AssignedTo = null;

        [ProtoMember(10, Name = @"brokerComment")]
        [DefaultValue("")]
        public string BrokerComment
        {
            get => __pbn__BrokerComment ?? "";
            set => __pbn__BrokerComment = value;
        }

        public bool ShouldSerializeBrokerComment() => __pbn__BrokerComment != null;

        public void ResetBrokerComment() => __pbn__BrokerComment = null;

        private string __pbn__Comment;

        private ulong? __pbn__AssignedTo;

        private string __pbn__BrokerComment;

        [ProtoMember(11, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }

        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;

        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;

        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Logs all the properties.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            // Members are logged alphabetically except MoneyDigits, which comes last. Both
            // timestamps use plain Property rather than TimestampProperty.
            protoLogger.Property(Amount, nameof(Amount))
                .Property(AssignedTo, this.ShouldSerializeAssignedTo(), nameof(AssignedTo))
                .Property(BrokerComment, this.ShouldSerializeBrokerComment(), nameof(BrokerComment))
                .Property(Comment, this.ShouldSerializeComment(), nameof(Comment))
                .Property(CreateTimestamp, nameof(CreateTimestamp))
                .Property(Id, nameof(Id))
                .Property(RequestStatus, nameof(RequestStatus))
                .Property(TraderId, nameof(TraderId))
                .Property(UtcLastUpdateTimestamp, nameof(UtcLastUpdateTimestamp))
                .Property(MoneyDigits, this.ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
        }

        /// <summary>
        /// Casts CreateTimestamp from ulong to long before passing it to
        /// UnixTimeFormatHelper.GetDateTimeFromMilliseconds. In the default unchecked context, a
        /// value above long.MaxValue wraps to a negative count. For example, a CreateTimestamp of
        /// 1000 is passed on as 1000 milliseconds.
        /// </summary>
        public DateTime GetCreationStamp() => UnixTimeFormatHelper.GetDateTimeFromMilliseconds((long) CreateTimestamp);
    }
}
