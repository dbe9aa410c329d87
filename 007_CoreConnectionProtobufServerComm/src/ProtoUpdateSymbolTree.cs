/*
 * Defines a symbol tree update request and its reply as protobuf-net messages. The request bundles
 * three repeated fields (categories, light symbols and asset classes) in tags 2 to 4, each a
 * get-only list filled in place on read. The reply holds only its payload type. Both report their
 * own enum constant when field 1 is unset and expose it as a uint through IHasPayloadType. Only
 * the request has a Log method.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract(Name = @"ProtoUpdateSymbolTreeReq")]
	public class ProtoUpdateSymbolTreeReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		/// <summary>
		/// The three lists are independent: an update may carry entries in any of them, and an
		/// empty list writes nothing for its tag.
		/// </summary>
		[ProtoMember(2, Name = @"category")]
		public global::System.Collections.Generic.List<ProtoSymbolCategory> Category { get; } = new global::System.Collections.Generic.List<ProtoSymbolCategory>();
		[ProtoMember(3, Name = @"symbol")]
		public global::System.Collections.Generic.List<ProtoLightSymbol> Symbol { get; } = new global::System.Collections.Generic.List<ProtoLightSymbol>();
		[ProtoMember(4, Name = @"assetClass")]
		public global::System.Collections.Generic.List<ProtoAssetClass> AssetClass { get; } = new global::System.Collections.Generic.List<ProtoAssetClass>();
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_UPDATE_SYMBOL_TREE_REQ)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UPDATE_SYMBOL_TREE_REQ; set => __pbn__PayloadType = value; }
		/// <summary>
		/// Field 1 is written only after PayloadType has been assigned.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// All three lists are passed with ListPropertyOptions.CountOnly, unlike the other list
		/// logs in these messages, which use the plain overload.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.ListProperty(AssetClass, nameof(AssetClass), ListPropertyOptions.CountOnly)
				.ListProperty(Category, nameof(Category), ListPropertyOptions.CountOnly)
				.ListProperty(Symbol, nameof(Symbol), ListPropertyOptions.CountOnly);
		}
	}

	[ProtoContract(Name = @"ProtoUpdateSymbolTreeRes")]
	public class ProtoUpdateSymbolTreeRes : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		
		/// <summary>
		/// Only the payload type travels in the reply. Its default is PROTO_UPDATE_SYMBOL_TREE_RES,
		/// distinct from the request's constant.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_UPDATE_SYMBOL_TREE_RES)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UPDATE_SYMBOL_TREE_RES; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}
}
