/*
 * Defines the protobuf-net request to create a follower. It carries four required fields (a trader
 * login, a plant id, a provider id and a deposit) and four optional ones. Each optional field
 * keeps a nullable backing field with ShouldSerialize and Reset methods, so unset values stay off
 * the wire.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoJMCreateFollowerReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		#region PayloadType
		/// <summary>
		/// This message uses the shared ProtoCHPayloadType enum, with JM_CREATE_FOLLOWER_REQ as its
		/// fallback.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.JM_CREATE_FOLLOWER_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_CREATE_FOLLOWER_REQ; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion
		[ProtoMember(2, IsRequired = true, Name = @"traderLogin")]
		public long TraderLogin { get; set; }
		/// <summary>
		/// A required string. protobuf-net includes field 3 on every write.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"plantId")]
		public string PlantId { get; set; }
		[ProtoMember(4, IsRequired = true, Name = @"strategyProviderId")]
		public long StrategyProviderId { get; set; }
		[ProtoMember(5, IsRequired = true, Name = @"deposit")]
		public long Deposit { get; set; }
		#region InviteLinkId
		/// <summary>
		/// Unset reads as 0. Assigning 0 still marks the field present and puts it on the wire.
		/// </summary>
		private long? __pbn__InviteLinkId;
		[ProtoMember(6, Name = @"inviteLinkId")]
		public long InviteLinkId
		{
			get { return __pbn__InviteLinkId ?? default(long); }
			set { __pbn__InviteLinkId = value; }
		}
		public bool ShouldSerializeInviteLinkId() { return __pbn__InviteLinkId != null; }
		public void ResetInviteLinkId() { __pbn__InviteLinkId = default(long?); }
		#endregion
		#region InviteLinkCode
		/// <summary>
		/// Null is the unset state. The getter returns an empty string when the field is unset, but
		/// an explicitly assigned empty string counts as present and is serialized.
		/// </summary>
		private string __pbn__InviteLinkCode;
		[ProtoMember(7, Name = @"inviteLinkCode")]
		[DefaultValue("")]
		public string InviteLinkCode
		{
			// The fallback matches the DefaultValue attribute, so reading an unset field and
			// reading an explicit empty string give the same result. Only
			// ShouldSerializeInviteLinkCode tells them apart.
			get { return __pbn__InviteLinkCode ?? ""; }
			set { __pbn__InviteLinkCode = value; }
		}
		public bool ShouldSerializeInviteLinkCode() => __pbn__InviteLinkCode != null;
		public void ResetInviteLinkCode() => __pbn__InviteLinkCode = null;
		#endregion
		#region NewWay
		/// <summary>
		/// Unset reads as false. Only an explicit assignment, including false, writes field 8.
		/// </summary>
		private bool? __pbn__NewWay;
		[ProtoMember(8, Name = @"newWay")]
		public bool NewWay
		{
			get { return __pbn__NewWay ?? default(bool); }
			set { __pbn__NewWay = value; }
		}
		public bool ShouldSerializeNewWay() { return __pbn__NewWay != null; }
		public void ResetNewWay() { __pbn__NewWay = default(bool?); }
		#endregion
		#region AccountSlEquityThreshold
		/// <summary>
		/// Unset reads as 0. ShouldSerializeAccountSlEquityThreshold tells "not sent" apart from an
		/// explicit 0.
		/// </summary>
		private long? __pbn__AccountSlEquityThreshold;
		[ProtoMember(9, Name = @"accountSlEquityThreshold")]
		public long AccountSlEquityThreshold
		{
			get { return __pbn__AccountSlEquityThreshold ?? default(long); }
			set { __pbn__AccountSlEquityThreshold = value; }
		}
		public bool ShouldSerializeAccountSlEquityThreshold() { return __pbn__AccountSlEquityThreshold != null; }
		public void ResetAccountSlEquityThreshold() { __pbn__AccountSlEquityThreshold = default(long?); }
		#endregion

		/// <summary>
		/// Properties are logged alphabetically. The four optional fields pass their presence
		/// flags, and the required ones pass only their values.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
		{
			builder
			.Property(AccountSlEquityThreshold, ShouldSerializeAccountSlEquityThreshold(), nameof(AccountSlEquityThreshold))
			.Property(Deposit, nameof(Deposit))
			.Property(InviteLinkCode, ShouldSerializeInviteLinkCode(), nameof(InviteLinkCode))
			.Property(InviteLinkId, ShouldSerializeInviteLinkId(), nameof(InviteLinkId))
			.Property(NewWay, ShouldSerializeNewWay(), nameof(NewWay))
			.Property(PlantId, nameof(PlantId))
			.Property(StrategyProviderId, nameof(StrategyProviderId))
			.Property(TraderLogin, nameof(TraderLogin))
			;

		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

	}
}
