/*
 * Defines the protobuf-net request to create a strategy follower, carrying the provider id, the
 * follower's account id and two optional settings. Required fields are plain auto-properties.
 * Optional ones keep a nullable backing field, so "never set" stays distinct from "set to the
 * default". protobuf-net checks each ShouldSerialize method before writing that field, and each
 * Reset method returns its field to unset.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoCHCreateStrategyFollowerReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		/// <summary>
		/// Holds fields whose numbers this contract does not declare. Extensible.GetExtensionObject
		/// creates it lazily, so unknown fields read from the wire are kept and written back out.
		/// </summary>
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		#region PayloadType
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_CREATE_STRATEGY_FOLLOWER_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			// A fresh instance reads CH_CREATE_STRATEGY_FOLLOWER_REQ, but
			// ShouldSerializePayloadType is false, so field 1 is left off the wire. Assigning even
			// that same value marks it present, and then it is written.
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_STRATEGY_FOLLOWER_REQ; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion
		[ProtoMember(2, IsRequired = true, Name = @"strategyProviderId")]
		public long StrategyProviderId { get; set; }
		[ProtoMember(3, IsRequired = true, Name = @"followerCtidTraderAccountId")]
		public long FollowerCtidTraderAccountId { get; set; }
		#region VolumeFactor
		private double? __pbn__VolumeFactor;
		[ProtoMember(4, Name = @"volumeFactor")]
		public double VolumeFactor
		{
			// Unset reads as 0.0. Only an explicit assignment, including of 0.0, makes field 4
			// serialize.
			get { return __pbn__VolumeFactor ?? default(double); }
			set { __pbn__VolumeFactor = value; }
		}
		public bool ShouldSerializeVolumeFactor() { return __pbn__VolumeFactor != null; }
		public void ResetVolumeFactor() { __pbn__VolumeFactor = default(double?); }
		#endregion
		#region ForceMirroringMinVolume
		private bool? __pbn__ForceMirroringMinVolume;
		[ProtoMember(5, Name = @"forceMirroringMinVolume")]
		public bool ForceMirroringMinVolume
		{
			get { return __pbn__ForceMirroringMinVolume ?? default(bool); }
			set { __pbn__ForceMirroringMinVolume = value; }
		}
		public bool ShouldSerializeForceMirroringMinVolume() { return __pbn__ForceMirroringMinVolume != null; }
		public void ResetForceMirroringMinVolume() { __pbn__ForceMirroringMinVolume = default(bool?); }
		#endregion

		/// <summary>
		/// Optional fields pass their ShouldSerialize result to the builder along with the value.
		/// Required fields pass only the value. Properties are logged alphabetically, not in
		/// field-number order.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
		{
			builder
			.Property(FollowerCtidTraderAccountId, nameof(FollowerCtidTraderAccountId))
			.Property(ForceMirroringMinVolume, ShouldSerializeForceMirroringMinVolume(), nameof(ForceMirroringMinVolume))
			.Property(StrategyProviderId, nameof(StrategyProviderId))
			.Property(VolumeFactor, ShouldSerializeVolumeFactor(), nameof(VolumeFactor))
			;

		}

		/// <summary>
		/// The checked cast throws OverflowException for a payload value outside uint's range,
		/// instead of wrapping it to a large number.
		/// </summary>
		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

	}
}
