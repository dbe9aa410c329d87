/*
 * Protobuf-net contract for one page of a list reply: field 2 repeats ProtoCIDCtidUserData entries
 * and field 3 is a required HasMore flag; Log writes HasMore first, then the list itself without
 * any count-only option.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCIDManagerGetCtidUserDataListRes : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_GET_CTID_USER_DATA_LIST_RES))]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_GET_CTID_USER_DATA_LIST_RES); }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		/// <summary>
		/// Get-only and initialised empty, so it is never null; an empty list writes nothing for
		/// field 2.
		/// </summary>
		[ProtoMember(2, Name = @"userData", DataFormat = DataFormat.Default)]
		public List<ProtoCIDCtidUserData> UserData { get; } = new List<ProtoCIDCtidUserData>();

		/// <summary>
		/// Required, so false is still written explicitly.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"hasMore", DataFormat = DataFormat.Default)]
		public bool HasMore { get; set; }

		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CID_MANAGER_GET_CTID_USER_DATA_LIST_RES);

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(HasMore, nameof(HasMore))
				.ListProperty(UserData, nameof(UserData))
				;
		}
	}
}
