/*
 * Defines the protobuf-net response to follower creation. Besides its payload type, which defaults
 * to CH_CREATE_STRATEGY_FOLLOWER_RES, it carries one required nested ProtoCHStrategyFollower
 * message, and Log passes that message to the builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoCHCreateStrategyFollowerRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		#region PayloadType
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_CREATE_STRATEGY_FOLLOWER_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_STRATEGY_FOLLOWER_RES; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion

		/// <summary>
		/// IsRequired makes protobuf-net write field 2 on every serialization. This is a
		/// reference-typed nested message, so callers must assign it before sending.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"strategyFollower")]
		public ProtoCHStrategyFollower StrategyFollower { get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			builder
			.Property(StrategyFollower, nameof(StrategyFollower))
			;

		}

		/// <summary>
		/// Exposes the enum as a number through a checked cast. An out-of-range value throws rather
		/// than wraps.
		/// </summary>
		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

	}
}
