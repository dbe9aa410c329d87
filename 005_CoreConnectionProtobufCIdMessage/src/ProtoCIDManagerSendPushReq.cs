/*
 * Protobuf-net contract with the same shape as the blotter request, but field 4 is named group and
 * field 7 holds a ProtoCIDPushMessage; Log writes the broker name, the group and language
 * targeting, and the message, all in name order.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCIDManagerSendPushReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_SEND_PUSH_REQ))]
		public ProtoCHPayloadType PayloadType
		{
			// Falls back to the request's own type code when field 1 was never set or was cleared
			// with ResetPayloadType.
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_SEND_PUSH_REQ); }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		[ProtoMember(2, IsRequired = true, Name = @"brokerName", DataFormat = DataFormat.Default)]
		public string BrokerName { get; set; }

		[ProtoMember(3, IsRequired = true, Name = @"allGroups", DataFormat = DataFormat.Default)]
		public bool AllGroups { get; set; }

		/// <summary>
		/// Array with a setter and no initialiser, so it is null until assigned, whereas
		/// PreferredLanguage is never null; each element is written as its own TwosComplement
		/// varint.
		/// </summary>
		[ProtoMember(4, Name = @"group", DataFormat = DataFormat.TwosComplement)]
		public long[] Group { get; set; }

		/// <summary>
		/// Required bool, written even when false, so a reader always gets the flag explicitly.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"allPreferredLanguages", DataFormat = DataFormat.Default)]
		public bool AllPreferredLanguages { get; set; }

		[ProtoMember(6, Name = @"preferredLanguage", DataFormat = DataFormat.Default)]
		public List<string> PreferredLanguage { get; } = new List<string>();

		[ProtoMember(7, IsRequired = true, Name = @"message", DataFormat = DataFormat.TwosComplement)]
		public ProtoCIDPushMessage Message { get; set; }

		/// <summary>
		/// Numeric form of that tag for IHasPayloadType consumers.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CID_MANAGER_SEND_PUSH_REQ);

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(AllGroups, nameof(AllGroups))
				.Property(AllPreferredLanguages, nameof(AllPreferredLanguages))
				.Property(BrokerName, nameof(BrokerName))
				.ListProperty(Group, nameof(Group))
				.Property(Message, nameof(Message))
				.ListProperty(PreferredLanguage, nameof(PreferredLanguage))
				;
		}
	}
}
