/*
 * Declares the request and response for listing symbol categories over protobuf-net. The request
 * carries only its payload type. The response returns the categories as repeated field 2 of
 * ProtoSymbolCategory messages. Each message falls back to its own enum constant when field 1 is
 * absent and exposes it as a uint through IHasPayloadType. The response also logs its category
 * list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract(Name = @"ProtoSymbolCategoryListReq")]
	public class ProtoSymbolCategoryListReq : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_CATEGORY_LIST_REQ)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_CATEGORY_LIST_REQ; set => __pbn__PayloadType = value; }
		/// <summary>
		/// The DefaultValue attribute and the getter fallback name the same constant. Change both
		/// together, or the declared default will disagree with what the type reports.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoContract(Name = @"ProtoSymbolCategoryListRes")]
	public class ProtoSymbolCategoryListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		/// <summary>
		/// A get-only list created with the instance. A response with no categories writes no field
		/// 2, and reading one back yields an empty list rather than null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"categories")]
		public global::System.Collections.Generic.List<ProtoSymbolCategory> Categories { get; } = new global::System.Collections.Generic.List<ProtoSymbolCategory>();
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_CATEGORY_LIST_RES)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_CATEGORY_LIST_RES; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The list goes to ListProperty with no options.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.ListProperty(Categories, nameof(Categories));
		}
	}
}
