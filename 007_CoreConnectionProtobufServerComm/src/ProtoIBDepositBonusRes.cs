/*
 * Defines the response message for an IB deposit bonus as a protobuf-net contract. Besides the
 * payload type in field 1, it carries three required signed 64-bit values (login, bonus and delta)
 * and an optional MoneyDigits count whose presence is tracked separately. Log reports all four
 * data fields and passes MoneyDigits together with its presence flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract(Name = @"ProtoIBDepositBonusRes")]
	public class ProtoIBDepositBonusRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoMoneyDigits
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		private uint? __pbn__MoneyDigits;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_IB_DEPOSIT_BONUS_RES)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_IB_DEPOSIT_BONUS_RES; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		/// <summary>
		/// Fields 2 to 4 are required, so each is written even when 0. Their tag numbers, not their
		/// declaration order, fix the wire layout, so renumbering breaks peers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"login", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long Login { get; set; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long Bonus { get; set; }

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long Delta { get; set; }

		/// <summary>
		/// A missing field 5 reads as 0, but ShouldSerializeMoneyDigits stays false, so a
		/// re-serialized copy still omits it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"moneyDigits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint MoneyDigits { get => __pbn__MoneyDigits ?? default(uint); set => __pbn__MoneyDigits = value; }
		public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
		public void ResetMoneyDigits() => __pbn__MoneyDigits = default(uint?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(Login, nameof(Login))
				.Property(Bonus, nameof(Bonus))
				.Property(Delta, nameof(Delta))
				.Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
		}
	}
}
