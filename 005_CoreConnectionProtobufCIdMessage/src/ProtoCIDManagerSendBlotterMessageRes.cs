/*
 * Protobuf-net contract for the reply to the blotter request; besides the field 1 tag it carries
 * one required int, UsersAmount, which Log writes to the builder.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCIDManagerSendBlotterMessageRes : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_RES))]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_RES); }
			set { __pbn__PayloadType = value; }
		}
		/// <summary>
		/// True only once PayloadType was assigned, so an untouched reply leaves field 1 off the
		/// wire.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		/// <summary>
		/// TwosComplement encodes the int as a plain varint, so a negative value would be
		/// sign-extended to ten bytes; required means 0 is still written.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"usersAmount", DataFormat = DataFormat.TwosComplement)]
		public int UsersAmount { get; set; }

		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_RES);

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(UsersAmount, nameof(UsersAmount))
				;
		}
	}
}
