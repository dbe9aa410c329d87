/*
 * Defines a protobuf-net message for one entry in a transaction's history, giving the transaction
 * id, the action taken and its sequence number, the subject type, the resulting status and the
 * action time. Seven fields are required and are written even at their defaults, with the enum
 * ones starting from initializer values. Only the status description is optional, and its nullable
 * backing field with ShouldSerializeStatusDesc decides whether field 8 is sent. Log hands every
 * property to an IProtoLogBuilder in alphabetical order.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHTransactionHistoryItem : global::ProtoBuf.IExtensible , Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required enums start at TRANSACTION_DEPOSIT, CLIENT and SUBMIT, so an entry built
        /// without assigning them still serializes those values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type")]
        public ProtoCHTransactionType Type { get; set; } = ProtoCHTransactionType.TRANSACTION_DEPOSIT;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"subjectType")]
        public ProtoCHTransactionSubjectType SubjectType { get; set; } = ProtoCHTransactionSubjectType.CLIENT;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"action")]
        public ProtoCHTransactionAction Action { get; set; } = ProtoCHTransactionAction.SUBMIT;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"actionNum")]
        public int ActionNum { get; set; }

        /// <summary>
        /// Unlike ProtoCHTransaction.Status, this status is required and non-nullable, so SUBMITTED
        /// from the initializer is written when never assigned and cannot be marked absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"status")]
        public ProtoCHTransactionStatus Status { get; set; } = ProtoCHTransactionStatus.SUBMITTED;

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"utcActionTimestamp")]
        public long UtcActionTimestamp { get; set; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"transactionId")]
        public long TransactionId { get; set; }

        /// <summary>
        /// Null means no description: the getter returns "" and ShouldSerializeStatusDesc returns
        /// false, so field 8 is left out.
        /// </summary>
        private string __pbn__StatusDesc;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"statusDesc")]
        [global::System.ComponentModel.DefaultValue("")]
        public string StatusDesc
        {
            get { return __pbn__StatusDesc ?? ""; }
            set { __pbn__StatusDesc = value; }
        }
        /// <summary>Gets a value indicating whether the 'statusDesc' field is set</summary>
        public bool ShouldSerializeStatusDesc() => __pbn__StatusDesc != null;
        /// <summary>Resets the 'statusDesc' field to a default value</summary>
        public void ResetStatusDesc() => __pbn__StatusDesc = default;

        /// <summary>
        /// UtcActionTimestamp goes through TimestampProperty, and StatusDesc carries its set flag
        /// so an unset description is logged along with false.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
            .Property(Action, nameof(Action))
            .Property(ActionNum, nameof(ActionNum))
            .Property(Status, nameof(Status))
            .Property(StatusDesc, ShouldSerializeStatusDesc(), nameof(StatusDesc))
            .Property(SubjectType, nameof(SubjectType))
            .Property(TransactionId, nameof(TransactionId))
            .Property(Type, nameof(Type))
            .TimestampProperty(UtcActionTimestamp, nameof(UtcActionTimestamp));
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
