/*
 * Protobuf-net contract for a request addressed by broker name with group and language targeting:
 * AllGroups pairs with GroupId and AllPreferredLanguages with PreferredLanguage, while field 7
 * holds a ProtoCIDBlotterMessage. Log writes every field in name order.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCIDManagerSendBlotterMessageReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_REQ))]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_REQ); }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		[ProtoMember(2, IsRequired = true, Name = @"brokerName", DataFormat = DataFormat.Default)]
		public string BrokerName { get; set; }

		/// <summary>
		/// The required bools are written even when false, so a reader always sees the flag
		/// explicitly.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"allGroups", DataFormat = DataFormat.Default)]
		public bool AllGroups { get; set; }

		/// <summary>
		/// Repeated longs with a setter and no initialiser, so unlike PreferredLanguage this array
		/// is null until assigned; each element is written as a separate TwosComplement varint.
		/// </summary>
		[ProtoMember(4, Name = @"groupId", DataFormat = DataFormat.TwosComplement)]
		public long[] GroupId { get; set; }

		[ProtoMember(5, IsRequired = true, Name = @"allPreferredLanguages", DataFormat = DataFormat.Default)]
		public bool AllPreferredLanguages { get; set; }

		/// <summary>
		/// Get-only and initialised empty; fill it with Add, and reading a message without field 6
		/// leaves it empty.
		/// </summary>
		[ProtoMember(6, Name = @"preferredLanguage", DataFormat = DataFormat.Default)]
		public List<string> PreferredLanguage { get; } = new List<string>();

		[ProtoMember(7, IsRequired = true, Name = @"message", DataFormat = DataFormat.TwosComplement)]
		public ProtoCIDBlotterMessage Message { get; set; }

		/// <summary>
		/// Reports the stored tag as a uint, or the request's own type code when the tag is unset.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_REQ);

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(AllGroups, nameof(AllGroups))
				.Property(AllPreferredLanguages, nameof(AllPreferredLanguages))
				.Property(BrokerName, nameof(BrokerName))
				.ListProperty(GroupId, nameof(GroupId))
				.Property(Message, nameof(Message))
				.ListProperty(PreferredLanguage, nameof(PreferredLanguage))
				;
		}
	}
}
