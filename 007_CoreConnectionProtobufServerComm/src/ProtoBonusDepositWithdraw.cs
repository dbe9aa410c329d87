/*
 * Carries one bonus change record for a trader through protobuf-net serialization: the operation
 * type, the manager and introducing-broker bonus amounts with their deltas, and the change time.
 * Eight required fields are always written. The four optional ones keep null in their nullable
 * backing fields to mean absent; protobuf-net calls the ShouldSerialize methods to skip absent
 * fields and the Reset methods to clear them. Log hands every field to a log builder, GetId gives
 * BonusHistoryId as the record's id, and GetCreationStamp turns the change timestamp into a
 * DateTime.
 */
#region

using System;
using System.ComponentModel;
using Core.Connection;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

#endregion

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoBonusDepositWithdraw : IExtensible, ILoggableProtoObject, IId, IStampable<DateTime>, IProtoMoneyDigits
    {
        /// <summary>
        /// Stores fields this contract does not know when a message is read, so they can be written
        /// back out; it stays null until protobuf-net asks with createIfMissing set.
        /// </summary>
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Null marks Comment as unset, yet the getter still returns "" then, so only
        /// ShouldSerializeComment tells unset apart from an explicit empty string.
        /// </summary>
        private string __pbn__Comment;

        private string __pbn__ExternalNote;

        /// <summary>
        /// Unset reads as 0 through IntroducingBrokerId; assigning 0 makes the field present, so it
        /// is written and reported as set.
        /// </summary>
        private long? __pbn__IntroducingBrokerId;

        private uint? __pbn__MoneyDigits;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "operationType")]
        public ProtoChangeBonusType OperationType { get; set; }

        [ProtoMember(2, IsRequired = true, Name = "bonusHistoryId")]
        public long BonusHistoryId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = "traderId")]
        public long TraderId { get; set; }

        [ProtoMember(4, IsRequired = true, Name = "managerBonus")]
        public long ManagerBonus { get; set; }

        [ProtoMember(5, IsRequired = true, Name = "managerDelta")]
        public long ManagerDelta { get; set; }

        [ProtoMember(6, IsRequired = true, Name = "ibBonus")]
        public long IbBonus { get; set; }

        [ProtoMember(7, IsRequired = true, Name = "ibDelta")]
        public long IbDelta { get; set; }

        /// <summary>
        /// Required, so it is written even when 0; GetCreationStamp passes this raw value to the
        /// milliseconds converter.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = "changeBonusTimestamp")]
        public long ChangeBonusTimestamp { get; set; }

        /// <summary>
        /// Tag 9 is unused here; the optional fields take tags 10 to 13.
        /// </summary>
        [ProtoMember(10, Name = "comment")]
        [DefaultValue("")]
        public string Comment
        {
            get { return __pbn__Comment ?? ""; }
            set { __pbn__Comment = value; }
        }

        /// <summary>
        /// Example: after Comment = "" this returns true and the empty string goes on the wire;
        /// after ResetComment it returns false and tag 10 is left out.
        /// </summary>
        public bool ShouldSerializeComment()
        {
            return __pbn__Comment != null;
        }

        public void ResetComment()
        {
            __pbn__Comment = null;
        }

        [ProtoMember(11, Name = "externalNote")]
        [DefaultValue("")]
        public string ExternalNote
        {
            get { return __pbn__ExternalNote ?? ""; }
            set { __pbn__ExternalNote = value; }
        }

        public bool ShouldSerializeExternalNote()
        {
            return __pbn__ExternalNote != null;
        }

        public void ResetExternalNote()
        {
            __pbn__ExternalNote = null;
        }

        [ProtoMember(12, Name = "introducingBrokerId")]
        public long IntroducingBrokerId
        {
            get { return __pbn__IntroducingBrokerId ?? default(long); }
            set { __pbn__IntroducingBrokerId = value; }
        }

        public bool ShouldSerializeIntroducingBrokerId()
        {
            return __pbn__IntroducingBrokerId != null;
        }

        public void ResetIntroducingBrokerId()
        {
            __pbn__IntroducingBrokerId = null;
        }

        [ProtoMember(13, Name = "moneyDigits")]
        public uint MoneyDigits
        {
            get { return __pbn__MoneyDigits ?? default(uint); }
            set { __pbn__MoneyDigits = value; }
        }

        public bool ShouldSerializeMoneyDigits()
        {
            return __pbn__MoneyDigits != null;
        }

        public void ResetMoneyDigits()
        {
            __pbn__MoneyDigits = null;
        }

        /// <summary>
        /// Fields go to the builder in name order. Each optional one comes with its ShouldSerialize
        /// result, so an unset field can be told from one set to its default value. The timestamp
        /// goes through TimestampProperty rather than Property.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(BonusHistoryId, "BonusHistoryId")
                .TimestampProperty(ChangeBonusTimestamp, "ChangeBonusTimestamp")
                .Property(Comment, ShouldSerializeComment(), "Comment")
                .Property(ExternalNote, ShouldSerializeExternalNote(), "ExternalNote")
                .Property(IbBonus, "IbBonus")
                .Property(IbDelta, "IbDelta")
                .Property(IntroducingBrokerId, ShouldSerializeIntroducingBrokerId(), "IntroducingBrokerId")
                .Property(ManagerBonus, "ManagerBonus")
                .Property(ManagerDelta, "ManagerDelta")
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits")
                .Property(OperationType, "OperationType")
                .Property(TraderId, "TraderId");
        }

        /// <summary>
        /// Satisfies IId with the bonus history id, so that id doubles as this record's identity.
        /// </summary>
        public long GetId()
        {
            return BonusHistoryId;
        }

        public DateTime GetCreationStamp()
        {
            return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ChangeBonusTimestamp);
        }
    }
}
