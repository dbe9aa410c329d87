/*
 * Defines the protobuf-net response for an account-name change, carrying only a PayloadType that
 * falls back to CID_SET_CTID_TRADER_ACCOUNT_NAME_RES. It implements IExtensible and
 * IHasPayloadType but not ILoggableProtoObject, so it has no Log method.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDSetCtidTraderAccountNameRes : IExtensible, IHasPayloadType
	{
		/// <summary>
		/// protobuf-net keeps here any fields in a received message other than field 1, rather than
		/// discarding them.
		/// </summary>
		private IExtension __pbn__extensionData;

		private ProtoCHPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_SET_CTID_TRADER_ACCOUNT_NAME_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_SET_CTID_TRADER_ACCOUNT_NAME_RES : __pbn__PayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
			}
		}

		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}

		/// <summary>
		/// Reports the numeric message kind, using the getter's fallback when PayloadType was never
		/// assigned.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}
}
