/*
 * Represents one account transaction for protobuf-net. Account id, type, method, amount and
 * currency are required and are written on every serialization. Promo code and status are
 * optional, and each keeps track of whether it was set. Their getters return a fallback when
 * unset. Log passes their presence flags so an unset value can be told apart from an explicit one.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.ComponentModel;
using ProtoBuf;using ProtoCHTransactionMethod = Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHTransactionMethod;
using ProtoCHTransactionStatus = Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHTransactionStatus;
using ProtoCHTransactionType = Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHTransactionType;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract]
	public class ProtoCHTransaction : IExtensible, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, IsRequired = true, Name = "ctidTraderAccountId")]
		
		public long CtidTraderAccountId { get; set; }

		/// <summary>
		/// The enum initializers give a new object TRANSACTION_DEPOSIT and NOT_DEFINED. Because
		/// both fields are required, these values are written even if they were never assigned.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "type")]
		public ProtoCHTransactionType Type { get; set; } = ProtoCHTransactionType.TRANSACTION_DEPOSIT;

		[ProtoMember(3, IsRequired = true, Name = "method")]
		public ProtoCHTransactionMethod Method { get; set; } = ProtoCHTransactionMethod.NOT_DEFINED;

		[ProtoMember(4, IsRequired = true, Name = "amount")]
		
		public long Amount { get; set; }

		[ProtoMember(5, IsRequired = true, Name = "currency")]
		
		public string Currency { get; set; }

		private string __pbn__PromoCode;

		[ProtoMember(6, IsRequired = false, Name = "promoCode")]
		[DefaultValue("")]
		public string PromoCode
		{
			get { return this.__pbn__PromoCode ?? ""; }
			set { this.__pbn__PromoCode = value; }
		}
		public bool ShouldSerializePromoCode() => __pbn__PromoCode != null;
		public void ResetPromoCode() => __pbn__PromoCode = null;

		/// <summary>
		/// Null tracks absence. A new transaction reads Status as SUBMITTED, but
		/// ShouldSerializeStatus is false, so field 7 is omitted. After Status = SUBMITTED the same
		/// value reads back, but the flag turns true and the field is written.
		/// </summary>
		private ProtoCHTransactionStatus? __pbn__Status;

		[ProtoMember(7, IsRequired = false, Name = "status")]
		[DefaultValue(ProtoCHTransactionStatus.SUBMITTED)]
		public ProtoCHTransactionStatus Status
		{
			get { return __pbn__Status ?? ProtoCHTransactionStatus.SUBMITTED; }
			set { __pbn__Status = value; }
		}
		public bool ShouldSerializeStatus() => __pbn__Status != null;
		public void ResetStatus() => __pbn__Status = null;
		/// <summary>
		/// Both optional members pass their presence flags, so the log shows whether PromoCode and
		/// Status were actually set.
		/// </summary>
		public void Log(IProtoLogBuilder builder) => builder
				.Property(Amount, "Amount")
				.Property(CtidTraderAccountId, "CtidTraderAccountId")
				.Property(Currency, "Currency")
				.Property(Method, "Method")
				.Property(PromoCode, ShouldSerializePromoCode(), "PromoCode")
				.Property(Status, ShouldSerializeStatus(), "Status")
				.Property(Type, "Type")
				;
	}
}
