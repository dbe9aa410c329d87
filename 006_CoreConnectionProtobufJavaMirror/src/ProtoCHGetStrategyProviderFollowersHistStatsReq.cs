/*
 * Defines the protobuf-net request for a strategy provider's follower history statistics, keyed by
 * one required provider id. Log reports that id, and the payload type defaults to
 * CH_GET_STRATEGY_PROVIDER_FOLLOWERS_HIST_STATS_REQ.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoCHGetStrategyProviderFollowersHistStatsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		#region PayloadType
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_GET_STRATEGY_PROVIDER_FOLLOWERS_HIST_STATS_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_STRATEGY_PROVIDER_FOLLOWERS_HIST_STATS_REQ; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion
		/// <summary>
		/// Required, so protobuf-net writes it even as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"strategyProviderId")]
		public long StrategyProviderId { get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			builder
			.Property(StrategyProviderId, nameof(StrategyProviderId))
			;

		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

	}
}
