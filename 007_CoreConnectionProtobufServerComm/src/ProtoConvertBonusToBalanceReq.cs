/*
 * Defines the protobuf-net request message for converting bonus to balance. It carries only its
 * payload type in field 1, which reads back as PROTO_CONVERT_BONUS_TO_BALANCE_REQ when unset and
 * is exposed as a uint through IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract(Name = @"ProtoConvertBonusToBalanceReq")]
	public class ProtoConvertBonusToBalanceReq : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CONVERT_BONUS_TO_BALANCE_REQ)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CONVERT_BONUS_TO_BALANCE_REQ; set => __pbn__PayloadType = value; }
		/// <summary>
		/// The serializer checks this before writing field 1. An instance whose PayloadType was
		/// never assigned omits the field, and a receiver using this class gets the same default
		/// back from the getter.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}
}
