/*
 * Protobuf-net contract for a request carrying a required BrokerName and a repeated Symbol list in
 * field 3; Log writes the broker name and passes the list with DisplayCountOnly.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCIDGetBbspReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((ProtoCHPayloadType)ProtoCHPayloadType.CID_GET_BBSP_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)ProtoCHPayloadType.CID_GET_BBSP_REQ; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		[ProtoMember(2, IsRequired = true, Name = @"brokerName", DataFormat = DataFormat.Default)]
		public string BrokerName { get; set; }

		/// <summary>
		/// Get-only and initialised empty, so it is never null; the deserializer appends each
		/// incoming element to this list, and callers fill it with Add.
		/// </summary>
		[ProtoMember(3, Name = @"symbol", DataFormat = DataFormat.Default)]
		public List<string> Symbol { get; } = new List<string>();

		/// <summary>
		/// Converts the stored or default tag to its numeric value as a uint for code that handles
		/// messages through IHasPayloadType.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CID_GET_BBSP_REQ);

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(BrokerName, nameof(BrokerName))
				.ListProperty(Symbol, nameof(Symbol), ListPropertyOptions.DisplayCountOnly)
				;
		}
	}
}
