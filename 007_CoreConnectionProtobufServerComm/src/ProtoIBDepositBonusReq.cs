using System;
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// Request for deposit bonus
	/// </summary>
	[ProtoContract]
	public class ProtoIBDepositBonusReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		/// <summary>
		/// Holds unknown fields so that they are kept when the message is passed on.
		/// </summary>
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <exception cref="T:System.Exception">Illegal enum value</exception>
		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_IB_DEPOSIT_BONUS_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			// An unset field reads as this request's own type, so routing works when the sender
			// leaves out field 1.
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_IB_DEPOSIT_BONUS_REQ;
			set => __pbn__PayloadType = value;
		}

		/// <summary>Gets or sets the value indicating whether the "PayloadType" property should be serialized.</summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		/// <summary>Sets the "PayloadType" property value to null.</summary>
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// The login
		/// </summary>
		[ProtoMember(2, Name = "login", IsRequired = true)]
		public long Login { get; set; }

		/// <summary>
		/// Deposit amount
		/// </summary>
		[ProtoMember(3, Name = "amount", IsRequired = true)]
		public long Amount { get; set; }

		/// <summary>
		/// Nullable backing value so that "not sent" can be kept apart from false. The getter hides
		/// the difference and returns false for both.
		/// </summary>
		private bool? __pbn__NewWay;
		[ProtoMember(4, Name = "newWay")]
		public bool NewWay
		{
			get => __pbn__NewWay.GetValueOrDefault();
			set => __pbn__NewWay = value;
		}

		/// <summary>Gets or sets the value indicating whether the "NewWay" property should be serialized.</summary>
		public bool ShouldSerializeNewWay()
			=> __pbn__NewWay != null;

		/// <summary>Sets the "NewWay" property value to null.</summary>
		public void ResetNewWay()
			=> __pbn__NewWay = null;

		/// <summary>
		/// Raw numeric form of PayloadType for routing code that works on any message.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		/// <summary>
		/// NewWay is logged together with its "was set" flag. Login and Amount are required, so
		/// they are logged without a flag.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(Login, nameof(Login))
				.Property(Amount, nameof(Amount))
				.Property(NewWay, ShouldSerializeNewWay(), nameof(NewWay));
		}
	}
}
