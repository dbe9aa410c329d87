/*
 * Defines the protobuf-net response to a strategy provider search, holding a repeated list of
 * ProtoCHStrategyProvider entries. It follows the same payload-type pattern as the other messages,
 * written with expression bodies and without a region. Log passes the list to the builder with
 * ListPropertyOptions.None.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoCHStrategyProviderSearchRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_STRATEGY_PROVIDER_SEARCH_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_STRATEGY_PROVIDER_SEARCH_RES; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		public void Log(IProtoLogBuilder builder)
		{
			builder
			.ListProperty(StrategyProvider, nameof(StrategyProvider), options: ListPropertyOptions.None)
			;

		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
		/// <summary>
		/// The list is initialized once and exposed without a setter. Results are added to it, and
		/// an empty list serializes to no field 2 entries.
		/// </summary>
		[ProtoMember(2, Name = @"strategyProvider")]
		public List<ProtoCHStrategyProvider> StrategyProvider { get; } = new List<ProtoCHStrategyProvider>();

	}
}
