/*
 * Records one step in a transaction's history for protobuf-net. Fields 1 to 7 are required and
 * always written. The status description is the only optional field, and a null backing value
 * records that it is absent. Log feeds every field to a log builder, treating UtcActionTimestamp
 * as a timestamp and passing the presence flag for StatusDesc.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.ComponentModel;
using ProtoBuf;using ProtoCHTransactionAction = Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHTransactionAction;
using ProtoCHTransactionStatus = Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHTransactionStatus;
using ProtoCHTransactionSubjectType = Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHTransactionSubjectType;
using ProtoCHTransactionType = Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHTransactionType;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract]
	public class ProtoCHTransactionHistoryItem : IExtensible, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// A new item holds the enum initializers TRANSACTION_DEPOSIT, CLIENT and SUBMIT. Because
		/// these fields are required, those values are written if nothing is assigned.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "type")]
		public ProtoCHTransactionType Type { get; set; } = ProtoCHTransactionType.TRANSACTION_DEPOSIT;

		[ProtoMember(2, IsRequired = true, Name = "subjectType")]
		public ProtoCHTransactionSubjectType SubjectType { get; set; } = ProtoCHTransactionSubjectType.CLIENT;

		[ProtoMember(3, IsRequired = true, Name = "action")]
		public ProtoCHTransactionAction Action { get; set; } = ProtoCHTransactionAction.SUBMIT;

		[ProtoMember(4, IsRequired = true, Name = "actionNum")]
		public int ActionNum { get; set; }

		/// <summary>
		/// Status on ProtoCHTransaction is optional and has a nullable backing field. This status
		/// is required instead, so it has no presence flag and is always written, starting from
		/// SUBMITTED.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = "status")]
		public ProtoCHTransactionStatus Status { get; set; } = ProtoCHTransactionStatus.SUBMITTED;

		[ProtoMember(6, IsRequired = true, Name = "utcActionTimestamp")]
		
		public long UtcActionTimestamp { get; set; }

		[ProtoMember(7, IsRequired = true, Name = "transactionId")]
		
		public long TransactionId { get; set; }

		/// <summary>
		/// Null means unset, but the getter returns "" in that case. Check
		/// ShouldSerializeStatusDesc to tell an omitted description from an empty one.
		/// </summary>
		private string __pbn__StatusDesc;

		[ProtoMember(8, IsRequired = false, Name = "statusDesc")]
		[DefaultValue("")]
		public string StatusDesc
		{
			get { return this.__pbn__StatusDesc ?? ""; }
			set { this.__pbn__StatusDesc = value; }
		}
		public bool ShouldSerializeStatusDesc() => __pbn__StatusDesc != null;
		public void ResetStatusDesc() => __pbn__StatusDesc = null;

		public void Log(IProtoLogBuilder builder) => builder
				.Property(Action, "Action")
				.Property(ActionNum, "ActionNum")
				.Property(Status, "Status")
				.Property(StatusDesc, ShouldSerializeStatusDesc(), "StatusDesc")
				.Property(SubjectType, "SubjectType")
				.Property(TransactionId, "TransactionId")
				.Property(Type, "Type")
				.TimestampProperty(UtcActionTimestamp, "UtcActionTimestamp")
				;
	}
}
