/*
 * Defines the empty reply to a referral creation request, carrying only a payload type that reads
 * as this response's constant when never assigned.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;

	[global::ProtoBuf.ProtoContract()]
	public class ProtoCIDCreateReferralRes : global::ProtoBuf.IExtensible, IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		/// <summary>
		/// Null means unset: the getter supplies the default, and ShouldSerializePayloadType omits
		/// field 1.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CREATE_REFERRAL_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CREATE_REFERRAL_RES;
			}
			set
			{
				__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Checked cast to uint, so a negative enum value throws OverflowException.
		/// </summary>
		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
	}
}
