/*
 * Protobuf-net contract for the reply to the Bbsp request: field 1 tags the kind and field 2
 * repeats ProtoCIDBbsp entries, which Log passes to the builder with DisplayCountOnly.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCIDGetBbspRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((ProtoCHPayloadType)ProtoCHPayloadType.CID_GET_BBSP_RES)]
		public ProtoCHPayloadType PayloadType
		{
			// The fallback keeps PayloadType meaningful on instances decoded without field 1.
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)ProtoCHPayloadType.CID_GET_BBSP_RES; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		/// <summary>
		/// Repeated field with no IsRequired; an empty list writes nothing, and reading a message
		/// without field 2 leaves the list empty rather than null.
		/// </summary>
		[ProtoMember(2, Name = @"bbsp", DataFormat = DataFormat.Default)]
		public List<ProtoCIDBbsp> Bbsp { get; } = new List<ProtoCIDBbsp>();

		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CID_GET_BBSP_RES);

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.ListProperty(Bbsp, nameof(Bbsp), ListPropertyOptions.DisplayCountOnly)
				;
		}
	}
}
