/*
 * Defines the protobuf-net response message for converting bonus to balance. Its only field is the
 * payload type in field 1, which falls back to PROTO_CONVERT_BONUS_TO_BALANCE_RES and is surfaced
 * as a uint via IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract(Name = @"ProtoConvertBonusToBalanceRes")]
	public class ProtoConvertBonusToBalanceRes : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CONVERT_BONUS_TO_BALANCE_RES)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CONVERT_BONUS_TO_BALANCE_RES; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		/// <summary>
		/// Clearing the backing field returns the instance to the unset state. The getter again
		/// reports PROTO_CONVERT_BONUS_TO_BALANCE_RES, and field 1 is dropped from output.
		/// </summary>
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}
}
