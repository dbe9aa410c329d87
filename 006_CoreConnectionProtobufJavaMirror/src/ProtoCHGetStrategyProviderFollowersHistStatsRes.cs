/*
 * Defines the protobuf-net response carrying a repeated list of per-follower historical
 * statistics. The list is created with the object, and Log passes it to the builder with
 * ListPropertyOptions.None.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoCHGetStrategyProviderFollowersHistStatsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		#region PayloadType
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_GET_STRATEGY_PROVIDER_FOLLOWERS_HIST_STATS_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_STRATEGY_PROVIDER_FOLLOWERS_HIST_STATS_RES; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion

		public void Log(IProtoLogBuilder builder)
		{
			builder
			.ListProperty(HistoricalStatistic, nameof(HistoricalStatistic), options: ListPropertyOptions.None)
			;

		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
		/// <summary>
		/// The getter-only list starts empty and is never null, so callers add to it instead of
		/// replacing it. protobuf-net fills this same instance when deserializing. An empty list
		/// writes no field 2 entries.
		/// </summary>
		[ProtoMember(2, Name = @"historicalStatistic")]
		public List<ProtoCHStrategyProviderFollowersHistStats> HistoricalStatistic { get; } = new List<ProtoCHStrategyProviderFollowersHistStats>();

	}
}
